/*
 * Extends BuddiesLeaderboardRequest with a list of tag strings.
 */
using System.Collections.Generic;

namespace TorneVik.Common
{
    public class TaggedBuddiesLeaderboardRequest : BuddiesLeaderboardRequest
    {
        public List<string> Tags { get; set; }
    }
}
