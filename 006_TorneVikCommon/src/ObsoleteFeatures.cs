/*
 * String constants name feature flags, and each value equals its field name. Sixteen are marked
 * Obsolete with the error flag set, so any reference to them fails to compile. MsgPackPromoConfig,
 * ApnsNotificationPacking and RankedPlay carry no such mark and remain usable.
 */
using System;

namespace TorneVik.Common
{
    public static class ObsoleteFeatures
    {
        /// <summary>
        /// This constant has no Obsolete mark, so code may still reference it.
        /// </summary>
        public const string MsgPackPromoConfig = "MsgPackPromoConfig";
        public const string ApnsNotificationPacking = "ApnsNotificationPacking";
        /// <summary>
        /// Passing true to Obsolete turns a reference into compile error CS0619 instead of a
        /// warning. The string itself is unchanged, so a value read from data can still equal
        /// "Tournaments", which CategoryKeys also defines separately.
        /// </summary>
        [Obsolete("Tournaments is always on", true)]
        public const string Tournaments = "Tournaments";
        [Obsolete("Controlled by a system config 'request-signing-enabled'", true)]
        public const string RequestSigning = "RequestSigning";
        [Obsolete("Leaderboards is always on", true)]
        public const string Leaderboards = "Leaderboards";
        [Obsolete("TournamentStandings does't mean anything anymore", true)]
        public const string TournamentStandings = "TournamentStandings";
        [Obsolete("PhantomGames is always on", true)]
        public const string PhantomGames = "PhantomGames";
        [Obsolete("PHantomEndOfTurnSuggestions is always on", true)]
        public const string PhantomEndOfTurnSuggestions = "PhantomEndOfTurnSuggestions";
        [Obsolete("Levels are always on (if game has levels) always on", true)]
        public const string StarLevels = "StarLevels";
        [Obsolete("Server authoritative achievements is always on", true)]
        public const string ServerInspectedAchievements = "ServerInspectedAchievements";
        [Obsolete("Localization is always on for Localizable classes", true)]
        public const string Localization = "Localization";
        [Obsolete("RankedMatchmaking is the only matchmaking", true)]
        public const string RankedMatchMaking = "RankedMatchMaking";
        [Obsolete("SitAndGo is always on", true)]
        public const string SitAndGo = "SitAndGo";
        [Obsolete("PromotedBuddies is controlled by SystemConfig 'promoted-buddies-enabled'", true)]
        public const string PromotedBuddy = "PromotedBuddy";
        [Obsolete("CommunityEvents are deprecated is always on", true)]
        public const string CommunityEvents = "CommunityEvents";
        /// <summary>
        /// CategoryKeys.VanityFrames holds the same string. That constant stays usable, while this
        /// one cannot be referenced.
        /// </summary>
        [Obsolete("VanityFrames are always on (if game has VanityFrames)", true)]
        public const string VanityFrames = "VanityFrames";
        /// <summary>
        /// RankedPlay sits among obsolete members but is not marked, so it compiles wherever it is
        /// used; RankedPlayV2 below is marked.
        /// </summary>
        public const string RankedPlay = "RankedPlay";
        [Obsolete("EndGameReward is a Dice thing that is always on", true)]
        public const string EndGameReward = "EndGameReward";
        [Obsolete("RankedPLayV2 was never released", true)]
        public const string RankedPlayV2 = "RankedPlayV2";
    }
}
