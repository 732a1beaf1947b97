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
		Count = Add
	}
}
