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
        [ProtoEnum] Archived = 5
    }
}
