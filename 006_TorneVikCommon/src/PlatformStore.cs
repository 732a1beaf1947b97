using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract]
	public enum PlatformStore
	{
		/// <summary>
		/// Implicit values 0 to 5; new stores must be appended.
		/// </summary>
		[ProtoEnum]
		Unknown,

		[ProtoEnum]
		AppleAppStore,

		[ProtoEnum]
		GoogleCheckout,

		[ProtoEnum]
		AmazonMarketplace,

		[ProtoEnum]
		Facebook,

		[ProtoEnum]
		Flexion,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		[ProtoEnum]
		Apple = 0,

		[ProtoEnum]
		Boa = 0,

		[ProtoEnum]
		None = 0,

		[ProtoEnum]
		AmazonWindows = 1,

		[ProtoEnum]
		Android = 1,

		[ProtoEnum]
		AneCore = 1,

		[ProtoEnum]
		Google = 1,

		[ProtoEnum]
		GoogleStore = 1,

		[ProtoEnum]
		Amazon = 2,

		[ProtoEnum]
		AmazonWeb = 2,

		[ProtoEnum]
		GooglePlay = 2,

		[ProtoEnum]
		IOS = 2,

		[ProtoEnum]
		Market = 2,

		[ProtoEnum]
		Kindle = 3,

		[ProtoEnum]
		Windows = 3,

		[ProtoEnum]
		iTunes = 3,

		[ProtoEnum]
		BlackberryWorld = 4,

		[ProtoEnum]
		FreecoinBac = 4,

		[ProtoEnum]
		SteamStore = 4,

		[ProtoEnum]
		XBoxStore = 4,

		[ProtoEnum]
		Discord = 5,

		[ProtoEnum]
		ForcedSource = 5,

		[ProtoEnum]
		IosAppStore = 5,

		[ProtoEnum]
		Unity = 5,

		[ProtoEnum]
		WindowsStore = 5,

		[ProtoEnum]
		Condur = 6
	}
}
