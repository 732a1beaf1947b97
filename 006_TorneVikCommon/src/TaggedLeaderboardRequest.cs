/*
 * Adds tag strings to LeaderboardRequest. It is marked Obsolete, so any use raises a compiler
 * warning that names the replacement.
 */
using System;
using System.Collections.Generic;

namespace TorneVik.Common
{

    [System.Obsolete("Use SimpleLeaderboardRequest and feature specific leaderboard endpoints")]
    public class TaggedLeaderboardRequest : LeaderboardRequest
    {
        public List<string> Tags { get; set; }
    }
}
