/*
 * Leaderboard request that adds a tournament id to the base paging fields.
 */
namespace TorneVik.Common
{
    public class LeaderboardRequest : LeaderboardRequestBase
    {
        public string TournamentId { get; set; }
    }
}
