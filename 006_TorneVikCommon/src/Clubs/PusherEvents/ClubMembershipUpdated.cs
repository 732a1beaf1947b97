/*
 * Protobuf event that reports one user's club membership change as three fields: user id, update
 * kind and role.
 */
using TorneVik.Common.Enums;

using ProtoBuf;

namespace TorneVik.Common.Clubs.PusherEvents
{
    [ProtoContract]
    [ServerEventData]
    public class ClubMembershipUpdated : IDomainEvent
    {
        /// <summary>
        /// Member numbers 1–3 are the wire tags; renumbering them breaks decoding of messages
        /// written with the old numbers.
        /// </summary>
        [ProtoMember(1)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public ClubMembershipUpdates Update { get; set; }

        [ProtoMember(3)]
        public ClubMembershipRoles Role { get; set; }
    }
}
