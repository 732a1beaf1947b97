/*
 * Describes one invitable friend: invite token, name, picture URL and IncentiveModel entries.
 * FriendListResponse carries these in its obsolete InvitableFriends list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class InvitableFriendDto
    {
        [ProtoMember(1)]
        public string InviteToken { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string PictureUrl { get; set; }

        [ProtoMember(4)]
        public List<IncentiveModel> Incentives { get; set; }
    }
}
