using System;
using System.Linq;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// A ClubNewsfeedItemDto of type "MemberKick"
    /// </summary>
    public class MemberKickNewsfeedItem : ClubNewsfeedItemDto
    {
        /// <param name="userId">the userId of the kicked member, present in Params dictionary</param>
        public const string UserIdKey = "userId";

        /// <summary>
        /// Wraps an existing newsfeed item and exposes the kicked member's id as a typed property.
        /// </summary>
        public MemberKickNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            // Only items whose ItemType is exactly "MemberKick" may be wrapped. Any other type
            // throws ArgumentException.
            if(newsfeedItem.ItemType != "MemberKick")
                throw new ArgumentException(string.Format("Attempted to create a MemberKickNewsfeedItem from a {0}", newsfeedItem.ItemType));

            // When no int value comes back for "userId", UserId falls back to 0.
            UserId = TryGetIntParam(UserIdKey) ?? 0;
        }

        public int UserId { get; private set; }
    }
}
