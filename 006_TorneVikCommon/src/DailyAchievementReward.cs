/*
 * Single commodity reward for daily achievements. Its Quantity is non-nullable, unlike
 * AchievementReward.Quantity.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class DailyAchievementReward
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        [ProtoMember(2)]
        public int Quantity { get; set; }
    }
}
