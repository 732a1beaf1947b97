using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// Zero is the default, so an unset status reads as PendingApproval.
    /// </summary>
    [ProtoContract]
    public enum ClubRequestStatuses
    {
        [ProtoEnum] PendingApproval = 0,
        [ProtoEnum] Approved = 1,
        [ProtoEnum] Denied = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] Pending = 0,
        [ProtoEnum] Unknown = 0,
        [ProtoEnum] Accepted = 1,
        [ProtoEnum] Rejected = 2
    }
}
