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
		Flexion
	}
}
