/*
 * One reward granted by an achievement: a commodity key, an optional quantity and an item type.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class AchievementReward
    {
        [ProtoMember(1)]
        public virtual string CommodityKey { get; set; }
        [ProtoMember(2)]
        public virtual int? Quantity { get; set; }
        [ProtoMember(4)]
        public virtual CommodityItemType ItemType { get; set; }
    }
}
