/*
 * Protobuf event that reports the status of one user's request to join one club, given by club,
 * status and user.
 */
using TorneVik.Common.Enums;

using ProtoBuf;

namespace TorneVik.Common.Clubs.PusherEvents
{
    [ProtoContract]
    [ServerEventData]
    public class UserJoinRequestStatus : IDomainEvent
    {
        /// <summary>
        /// This is the only string key in the club events shown; the club id is not checked against
        /// any format.
        /// </summary>
        [ProtoMember(1)]
        public string ClubId { get; set; }

        [ProtoMember(2)]
        public ClubRequestStatuses Status { get; set; }

        [ProtoMember(3)]
        public int UserId { get; set; }
    }
}
