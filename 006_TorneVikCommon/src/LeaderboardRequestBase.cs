/*
 * Request describing which slice of a leaderboard to load, by page, around a user, or by Start and
 * End.
 */
namespace TorneVik.Common
{
    public class LeaderboardRequestBase : Request
    {
        public string LeaderboardId { get; set; }

        public int? SessionTokenUserId { get; set; }

        public LeaderboardLoadBehavior InitialLoad { get; set; }

        public int? LeadersPage { get; set; }

        public int? AroundUser { get; set; }

        public long? Start { get; set; }

        public long? End { get; set; }

        public int? PageSize { get; set; }

        /// <summary>
        /// Builds a SimpleLeaderboardRequest that always includes players; an explicit PageSize
        /// wins, otherwise Start 10 and End 30 give 20, and if either bound is null PageSize stays
        /// null; LeaderboardId, InitialLoad, LeadersPage and End are not carried over.
        /// </summary>
        public SimpleLeaderboardRequest ToSimpleRequest()
        {
            return new SimpleLeaderboardRequest()
            {
                AroundUser = AroundUser,
                IncludePlayers = true,
                Start = Start,
                PageSize = PageSize ?? (Start.HasValue && End.HasValue ? (int?)(End - Start) : null)
            };
        }
    }
}
