/*
 * Plain request shape for a buddies leaderboard, with no protobuf attributes and optional user
 * ids.
 */
namespace TorneVik.Common
{
    public class BuddiesLeaderboardRequest
    {
        public string LeaderboardId { get; set; }
        public int? UserId { get; set; }
        public int? SessionTokenUserId { get; set; }
        public string TournamentId { get; set; }
    }
}
