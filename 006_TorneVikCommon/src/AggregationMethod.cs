using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract]
	public enum AggregationMethod
	{
		/// <summary>
		/// These members carry no ProtoEnum attribute but still serialize by implicit position 0 to
		/// 3.
		/// </summary>
		Add,
		Min,
		Max,
		Set,
		/// <summary>
		/// Count is Add under the name CustomStatistic uses: both add Value to the stat.
		/// </summary>
		Count = Add,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		SUM = 0,
		MAX = 1,
		MIN = 2,
		AVG = 3
	}
}
