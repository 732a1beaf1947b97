/*
 * Default is 1, so Daily through External run 2 to 5, and default(AchievementScope) is 0, which
 * names no member.
 */
using ProtoBuf;

namespace TorneVik.Common
{

    [JsonNumeric]
    [ProtoContract(EnumPassthru=true)]
    public enum AchievementScope
    {

        [ProtoEnum]
        Default = 1,

        [ProtoEnum]
        Daily,

        [ProtoEnum]
        Seasonal,

        [ProtoEnum]
        Event,

        [ProtoEnum]
        External
    }
}
