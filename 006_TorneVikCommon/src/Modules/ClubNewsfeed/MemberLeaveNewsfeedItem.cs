using System;
using System.Linq;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// A ClubNewsfeedItemDto of type "MemberLeave"
    /// </summary>
    public class MemberLeaveNewsfeedItem : ClubNewsfeedItemDto
    {
        /// <param name="userId">the userId of the member who has left, present in Params dictionary</param>
        public const string UserIdKey = "userId";

        /// <summary>
        /// Wraps an existing newsfeed item and exposes the id of the member who left.
        /// </summary>
        public MemberLeaveNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            // Only items whose ItemType is exactly "MemberLeave" are accepted. Anything else
            // throws ArgumentException.
            if (newsfeedItem.ItemType != "MemberLeave")
                throw new ArgumentException(string.Format("Attempted to create a MemberLeaveNewsfeedItem from a {0}", newsfeedItem.ItemType));

            // When no int value comes back for "userId", UserId falls back to 0.
            UserId = TryGetIntParam(UserIdKey) ?? 0;
        }

        public int UserId { get; private set; }
    }
}
