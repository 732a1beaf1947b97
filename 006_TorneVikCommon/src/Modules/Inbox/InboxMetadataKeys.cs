/*
 * Collects the key strings for inbox deeplink metadata as static fields; each value is its field's
 * name in camel case, such as "gameId" for GameId and "tierName" for TierName.
 */
namespace TorneVik.Common.Modules.Inbox
{
    /// <summary>
    /// Metadata keys for inbox link(deeplink) processing. 
    /// </summary>
    public static class InboxMetadataKeys
    {
        public static string GameId = "gameId";
        public static string Rank = "rank";
        public static string RoomId = "roomId";
        public static string TierId = "tierId";
        public static string TierName = "tierName";
        public static string TournamentId = "tournamentId";
        public static string DailyTeamGoalIdentifier = "dailyTeamGoalIdentifier";
        public static string HermesRequestId = "hermesRequestId";
    }
}
