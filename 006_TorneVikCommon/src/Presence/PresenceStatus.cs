using ProtoBuf;

namespace TorneVik.Common.Presence
{
    /// <summary>
    /// Unknown (0) is what an unset field reads as, while None (1) is an explicit status. Keep the
    /// two apart.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum PresenceStatus
    {
        [ProtoEnum]
        Unknown = 0,

        [ProtoEnum]
        None = 1,

        [ProtoEnum]
        Yellow = 2,

        [ProtoEnum]
        Green = 3,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Idle = 0,

        [ProtoEnum]
        PendingInvite = 1,

        [ProtoEnum]
        InMatch = 2,

        [ProtoEnum]
        InLobby = 3
    }
}
