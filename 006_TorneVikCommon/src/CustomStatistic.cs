/*
 * Holds a named statistic, its value, how that value is combined into a `Stats` object, and a
 * condition, all serialized with protobuf-net.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CustomStatistic
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public int Value { get; set; }

        [ProtoMember(3)]
        public AggregationMethod AggregationMethod { get; set; }

        [ProtoMember(4)]
        public Condition Condition { get; set; }

        /// <summary>
        /// Checks each aggregation method in its own `if`, so a method matching none returns false.
        /// Count adds `Value` and reports a change only when `Value` is nonzero. Min and Max report
        /// true when the value they return equals `Value`. Set always reports true.
        /// </summary>
        public bool Update(Stats stats)
        {
            bool result = false;

            if (AggregationMethod == AggregationMethod.Count)
            {
                stats.Increment(Name, Value);
                result = Value != 0;
            }

            if (AggregationMethod == AggregationMethod.Min)
            {
                result = stats.SetMin(Name, Value) == Value;
            }

            if (AggregationMethod == AggregationMethod.Max)
            {
                result = stats.SetMax(Name, Value) == Value;
            }

            if (AggregationMethod == AggregationMethod.Set)
            {
                stats.Set(Name, Value);
                result = true;
            }

            return result;
        }
    }
}
