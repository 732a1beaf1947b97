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
        Unknown = -1
    }
}
