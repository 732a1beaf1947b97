/*
 * Goal is 1 and the rest follow implicitly, ending with Tutorial at 5. EnumPassthru has
 * protobuf-net handle the value as its underlying integer.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru=true)]
    public enum AchievementType
    {
        [ProtoEnum]
        Goal         = 1,

        [ProtoEnum]
        MetaAchievement,
 
        [ProtoEnum]
        CymetecAchievement,
        
        [ProtoEnum]
        Level,

        [ProtoEnum]
        Tutorial
    }
}
