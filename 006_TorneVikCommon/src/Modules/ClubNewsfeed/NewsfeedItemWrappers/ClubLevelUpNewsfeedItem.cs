using System;
using System.Linq;
using TorneVik.Common.Enums;

namespace TorneVik.Common.Modules.ClubNewsfeed.NewsfeedItemWrappers
{
    /// <summary>
    /// A ClubNewsfeedItemDto of type "ClubLevelUp"
    /// </summary>
    public class ClubLevelUpNewsfeedItem : ClubNewsfeedItemDto
    {

        /// <param name="level">the level to which the club advanced, present in Params dictionary</param>
        public const string LevelKey = "level";

        /// <summary>
        /// Wraps a level-up item and exposes the level the club reached.
        /// </summary>
        public ClubLevelUpNewsfeedItem(ClubNewsfeedItemDto newsfeedItem) : base(newsfeedItem)
        {
            // Only items whose ItemType is exactly "ClubLevelUp" are accepted. Anything else
            // throws ArgumentException.
            if (newsfeedItem.ItemType != "ClubLevelUp")
                throw new ArgumentException(string.Format("Attempted to create a ClubLevelUpNewsfeedItem from a {0}", newsfeedItem.ItemType));

            // When no int value comes back, Level defaults to 1, not 0.
            Level = TryGetIntParam(LevelKey) ?? 1;
        }
        public int Level { get; private set; }
    }
}
