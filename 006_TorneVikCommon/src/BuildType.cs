using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract]
	public enum BuildType
	{
		/// <summary>
		/// Numbers are explicit, so members can be reordered without changing stored values.
		/// </summary>
		[ProtoEnum]
		Unknown    = 0,
		[ProtoEnum]
		Debug      = 1,
		[ProtoEnum]
		Production = 2,
		[ProtoEnum]
		Internal   = 3,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		[ProtoEnum]
		Development = 0,

		[ProtoEnum]
		QA = 1,

		[ProtoEnum]
		Staging = 4
	}
}
