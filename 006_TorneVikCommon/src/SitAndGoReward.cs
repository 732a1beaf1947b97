/*
 * Protobuf commodity reward used in Sit And Go results, buildable empty for deserialization or
 * from any ICommodityCredit.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class SitAndGoReward : ICommodityReward
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        [ProtoMember(2)]
        public int Quantity { get; set; }

        [ProtoMember(3)]
        public string CategoryKey { get; set; }

        [ProtoMember(4)]
        public string CommodityCategoryKey { get; set; }

        public SitAndGoReward()
        {
            
        }

        /// <summary>
        /// Throws NullReferenceException on a null prize; both CategoryKey and CommodityCategoryKey
        /// are filled from prize.CategoryKey.
        /// </summary>
        public SitAndGoReward(ICommodityCredit prize)
        {
            CommodityKey = prize.CommodityKey;
            CategoryKey = prize.CategoryKey;
            CommodityCategoryKey = prize.CategoryKey;
            Quantity = prize.Quantity;
        }
    }
}
