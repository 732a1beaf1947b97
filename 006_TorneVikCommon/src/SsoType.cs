using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract]
	public enum SsoType
	{
		/// <summary>
		/// Starts at 1; GoogleNew and GooglePlayGame are separate values from Google.
		/// </summary>
		[ProtoEnum]
		Facebook = 1,
		[ProtoEnum]
		Google = 2,
		[ProtoEnum]
		Amazon = 3,
		[ProtoEnum]
		GoogleNew = 4,
		[ProtoEnum]
		GooglePlayGame = 5,
		[ProtoEnum]
		GameCenter = 6,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		[ProtoEnum]
		None = 4,

		[ProtoEnum]
		EA = 7
	}
}
