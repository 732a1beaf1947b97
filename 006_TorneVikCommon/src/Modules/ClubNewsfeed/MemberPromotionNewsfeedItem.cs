using System;
using System.Linq;
using TorneVik.Common.Enums;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// A ClubNewsfeedItemDto of type "MemberPromotion"
    /// </summary>
    public class MemberPromotionNewsfeedItem : ClubNewsfeedItemDto
    {
        /// <param name="userId">the userId of the promoted member, present in Params dictionary</param>
        public const string UserIdKey = "userId";

        /// <param name="membershipRole">the new role (or rank) of the promoted member, present in Params dictionary</param>
        public const string MembershipRoleKey = "membershipRole";

        /// <summary>
        /// Wraps a promotion item and exposes the promoted member's id and new role.
        /// </summary>
        public MemberPromotionNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            // Only items whose ItemType is exactly "MemberPromotion" are accepted. Anything else
            // throws ArgumentException.
            if (newsfeedItem.ItemType != "MemberPromotion")
                throw new ArgumentException(string.Format("Attempted to create a MemberPromotionNewsfeedItem from a {0}", newsfeedItem.ItemType));

            // When no int value comes back for "userId", UserId falls back to 0.
            UserId = TryGetIntParam(UserIdKey) ?? 0;
            // When no role value comes back, Role becomes ClubMembershipRoles.Unknown rather than
            // staying null.
            Role = TryGetRoleParam(MembershipRoleKey) ?? ClubMembershipRoles.Unknown;
        }

        public int UserId { get; private set; }
        public ClubMembershipRoles Role { get; private set; }
    }
}
