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
		Internal   = 3
	}
}
