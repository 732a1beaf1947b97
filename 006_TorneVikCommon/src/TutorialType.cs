using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Zero means no tutorial and is also what an unset field reads as.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum TutorialType
    {
        [ProtoEnum] None = 0,
        [ProtoEnum] Type1 = 1,
        [ProtoEnum] Type2 = 2,
        [ProtoEnum] Type3 = 3,
        [ProtoEnum] Type4 = 4,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] Multiplayer = 0,
        [ProtoEnum] FTE = 1,
        [ProtoEnum] FreePlay = 2,
        [ProtoEnum] SinglePlayer = 3,
        [ProtoEnum] Invites = 4
    }
}
