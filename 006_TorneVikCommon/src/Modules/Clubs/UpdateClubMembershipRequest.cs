/*
 * Protobuf contract derived from Request naming a ClubMembershipUpdates action, the list of user
 * ids it applies to, and a NewLeaderId that may be left null.
 */
using System.Collections.Generic;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class UpdateClubMembershipRequest : Request
    {
        [ProtoMember(1)]
        public ClubMembershipUpdates Action { get; set; }
        [ProtoMember(2)]
        public List<int> UserIds { get; set; }
        [ProtoMember(3)]
        public int? NewLeaderId { get; set; }
    }
}
