using System;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// Newsfeed item type for a user joining the club.
    /// Contains the id of the user that joined.
    /// </summary>
    public class MemberJoinNewsfeedItem : ClubNewsfeedItemDto
    {
        public const string UserIdKey = "userId";

        public MemberJoinNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            if (newsfeedItem.ItemType != "MemberJoin")
            {
                throw new ArgumentException(string.Format("Attempted to create a MemberJoinNewsfeedItem from a {0}", newsfeedItem.ItemType));
            }

            // A missing or invalid userId yields 0.
            this.UserId = this.TryGetIntParam(UserIdKey) ?? 0;
        }

        public int UserId { get; }
    }
}
