using System;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// Newsfeed item type for an update of the club's info.
    /// Contains the id of the user that performed the update.
    /// </summary>
    public class ClubInfoUpdatedNewsfeedItem : ClubNewsfeedItemDto
    {
        public const string UserIdKey = "userId";

        /// <summary>
        /// Copies the base item and then checks its type. A wrong ItemType throws
        /// ArgumentException.
        /// </summary>
        public ClubInfoUpdatedNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            if (newsfeedItem.ItemType != "ClubInfoUpdated")
            {
                throw new ArgumentException(string.Format("Attempted to create a ClubInfoUpdatedNewsfeedItem from a {0}", newsfeedItem.ItemType));
            }

            // A missing or non-numeric userId becomes 0 rather than failing.
            this.UserId = this.TryGetIntParam(UserIdKey) ?? 0;
        }

        public int UserId { get; }
    }
}
