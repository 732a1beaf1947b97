/*
 * Push opt-in prompt kinds, numbered 0 to 6 by declaration order. With EnumPassthru, protobuf-net
 * passes other integers through unchanged.
 */
using ProtoBuf;

namespace TorneVik.Common.Enums
{
    [ProtoContract(EnumPassthru = true)]
    [JsonNumeric]
    public enum PushOptInPromptType
    {
        [ProtoEnum] Rivalries,
        [ProtoEnum] PvpWagering,
        [ProtoEnum] Dms,
        [ProtoEnum] Tournament,
        [ProtoEnum] TreeClimb,
        [ProtoEnum] Maze,
        [ProtoEnum] NewsFeed,
    }
}
