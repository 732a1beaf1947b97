/*
 * Star is 1 and Commodity takes 2 implicitly, so 0 names no member.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum AchievementRewardType
    {
        [ProtoEnum]
        Star = 1,

        [ProtoEnum]
        Commodity
    }
}
