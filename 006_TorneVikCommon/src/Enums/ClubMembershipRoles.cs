using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// The numbers do not follow rank order: Assistant is 3, above Leader, so do not compare roles
    /// with &lt; or &gt;.
    /// </summary>
    [ProtoContract]
    public enum ClubMembershipRoles
    {
        [ProtoEnum] Member = 0,
        [ProtoEnum] CoLeader = 1,
        [ProtoEnum] Leader = 2,
        [ProtoEnum] Assistant = 3,
        /// <summary>
        /// No role value was given.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Advisor = 0,

        [ProtoEnum]
        Admin = 1,

        [ProtoEnum]
        Pending = 1,

        [ProtoEnum]
        Agent = 2,

        [ProtoEnum]
        FoundingMember = 2,

        [ProtoEnum]
        Owner = 3,

        [ProtoEnum]
        Guest = 4,

        [ProtoEnum]
        Officer = 5,

        [ProtoEnum]
        None = 6
    }
}
