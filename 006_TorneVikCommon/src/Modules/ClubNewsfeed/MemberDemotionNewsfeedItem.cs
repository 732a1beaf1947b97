using System;
using TorneVik.Common.Enums;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// Newsfeed item type for a club member's demotion.
    /// Contains the id of the demoted user and the user's new role.
    /// </summary>
    public class MemberDemotionNewsfeedItem : ClubNewsfeedItemDto
    {
        public const string UserIdKey = "userId";
        public const string MembershipRoleKey = "membershipRole";

        /// <summary>
        /// Rejects any other ItemType with ArgumentException.
        /// </summary>
        public MemberDemotionNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            if (newsfeedItem.ItemType != "MemberDemotion")
            {
                throw new ArgumentException(string.Format("Attempted to create a MemberDemotionNewsfeedItem from a {0}", newsfeedItem.ItemType));
            }

            this.UserId = this.TryGetIntParam(UserIdKey) ?? 0;
            // A missing or unparseable role falls back to the enum's default value.
            this.Role = this.TryGetRoleParam(MembershipRoleKey) ?? default(ClubMembershipRoles);
        }

        public int UserId { get; }
        public ClubMembershipRoles Role { get; }                                        //New role of the demoted user.
    }
}
