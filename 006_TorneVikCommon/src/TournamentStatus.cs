using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Values travel as numbers, so the existing numbers must never change.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum TournamentStatus
    {
        /// <summary>
        /// Zero is the default when the field is not set.
        /// </summary>
        [ProtoEnum] Unknown = 0,
        [ProtoEnum] Pending = 1,
        [ProtoEnum] Active = 2,
        [ProtoEnum] Deactivated = 3,
        [ProtoEnum] Ended = 4,
        [ProtoEnum] Archived = 5,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] Won = 0,
        [ProtoEnum] Lost = 1,
        [ProtoEnum] Completed = 3,
        [ProtoEnum] Expired = 4,
        [ProtoEnum] DidNotFinish = 6
    }
}
