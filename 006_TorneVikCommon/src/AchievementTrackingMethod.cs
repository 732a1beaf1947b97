/*
 * None is 1, not 0, so an unset value holds 0 and matches no member. The rest count up to
 * ServerDetectsAndTracks at 5.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru = true)]
    public enum AchievementTrackingMethod 
    {

        [ProtoEnum]
        None = 1,

        [ProtoEnum]
        ClientTracksPerGame,

        [ProtoEnum]
        ClientTracksCrossGame,

        [ProtoEnum]
        ServerTracks,

        [ProtoEnum]
        ServerDetectsAndTracks
    }
}
