using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// Values are implicit 0 to 5, so inserting a member in the middle renumbers every later one on
    /// the wire.
    /// </summary>
    [ProtoContract]
    public enum ClubMembershipUpdates
    {
        [ProtoEnum] None,
        [ProtoEnum] Promote,
        [ProtoEnum] Demote,
        [ProtoEnum] Remove,
        [ProtoEnum] Join,
        [ProtoEnum] Leave,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] AskToJoin = 0,
        [ProtoEnum] Blocked = 0,
        [ProtoEnum] Accept = 1,
        [ProtoEnum] Approved = 1,
        [ProtoEnum] Enrolled = 1,
        [ProtoEnum] Pending = 1,
        [ProtoEnum] Member = 2,
        [ProtoEnum] Rejected = 2,
        [ProtoEnum] Unenrolled = 2,
        [ProtoEnum] Confirmed = 3,
        [ProtoEnum] Invited = 3,
        [ProtoEnum] Officer = 3,
        [ProtoEnum] Owner = 4,
        [ProtoEnum] Promoted = 4,
        [ProtoEnum] Revoked = 4,
        [ProtoEnum] Demoted = 5,
        [ProtoEnum] Left = 5,
        [ProtoEnum] Removed = 5,
        [ProtoEnum] Deny = 6,
        [ProtoEnum] RemoveAdmin = 7,
        [ProtoEnum] SetAdmin = 8,
        [ProtoEnum] TransferLeadership = 9
    }
}
