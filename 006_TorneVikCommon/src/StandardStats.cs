using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorneVik.Common
{
	/// <summary>
	/// Central registry of stat key names. The strings are stored keys, so renaming a constant's
	/// value orphans every stat already saved under the old name.
	/// </summary>
	public static class StandardStats
	{
		/// <summary>
		/// List of Stat Names that need to be kept static for API backwards compatibility.
		/// These should really never be changed.  Changing these will break clients, backends, old players, etc...
		/// Adding top level ones should be done sparingly.
		/// It doesnt matter what class these get into, this one was for good structure.
		/// so keeping us nice and organized :)
		/// </summary>

		/// <summary>The number of ties.</summary>
		public const string Ties = "Ties";
		/// <summary>The number of sets/leagues won.</summary>
		public const string Wins = "Wins";
		/// <summary>The number of sets/leagues lost.</summary>
		public const string Losses = "Losses";
		/// <summary>the number of times the player resigned from the game. This is reserved for the user that left the game</summary>
		public const string Resigns = "Resigns";
		/// <summary>The number of sets/leagues</summary>
		public const string GamesPlayed = "GamesPlayed";
		/// <summary>The number of sets/leagues completed</summary>
		public const string GamesCompleted = "GamesCompleted";
		/// <summary>The highest set/league score</summary>
		public const string HighScore = "HighScore";
		/// <summary>The lowest set/league score</summary>
		public const string LowScore = "LowScore";
		/// <summary>The total points</summary>
		public const string TotalScore = "TotalScore";
		/// <summary>The average points</summary>
		public const string AverageScore = "AverageScore";
		/// <summary>
		///		Number of stars the player has earned.
		/// </summary>
		public const string TotalStarsEarned = "TotalStarsEarned";
		/// <summary>
		///		Counter for number of qualifications earned in a community event.
		///		(for example, race progress earned in spaceraces)
		///		this stat is expected to be updated when the event completes.
		/// </summary>
		public const string CommunityEventQualifications = "CommunityEventQualifications";
		/// <summary>
		///		Number of currency earned during a community event.
		///		This will be incremented when the event/season concludes.
		/// </summary>
		public const string SeasonCommunityEventCurrency = "SeasonCommunityEventCurrency";

		/// <summary>
		/// Builds a per-category key, e.g. "Gold" gives "GoldCategoryOwned". The category key is
		/// inserted as given, with no trimming or escaping.
		/// </summary>
		public static string GetCategoryOwnedStat(string commodityCategoryKey)
		{
			return String.Format("{0}CategoryOwned", commodityCategoryKey);
		}

		/// <summary>
		/// Builds a per-commodity key, e.g. "Gems" gives "EventCurrency-GemsOwned".
		/// </summary>
		public static string GetEventCurrencyOwnedStat(string commodityKey)
		{
			return String.Format("EventCurrency-{0}Owned", commodityKey);
		}

		//return collection of constants into an array of values
		private static IEnumerable<string> GetConstants(Type type)
		{
			// Only public static string consts qualify: IsLiteral with !IsInitOnly keeps const
			// fields and excludes static readonly ones. Nested classes are not searched, because
			// GetFields on this type does not return members of nested types.
			return type.GetFields(BindingFlags.Public | BindingFlags.Static)
				.Where(f => f.FieldType == typeof(string))
				.Where(fi => fi.IsLiteral && !fi.IsInitOnly)
				.Select(f => (string)f.GetRawConstantValue())
				.ToArray();
		}

		/// <summary>
		/// Dice-specific stat keys. Several of these differ from the top-level names, for example
		/// HighestScore against HighScore, so the two sets are separate stats.
		/// </summary>
		public static class Dice
		{
			public const string HighestScore = "HighestScore";
			public const string LowestScore = "LowestScore";
			public const string NumberOfGamesPlayed = "NumberOfGamesPlayed";
			public const string NumberOfGamesCompleted = "NumberOfGamesCompleted";
			public const string Rank = "Rank";
			/// <summary>The number of games reset.</summary>
			public const string ResetGames = "ResetGames";
			/// <summary>The number of games Played.</summary>
			public const string TotalGames = "TotalGames";
			/// <summary>The ratio of wins</summary>
			public const string WinRatio = "WinRatio";
			/// <summary>the last 10 games played results ei WWLLWWWLWT</summary>
			public const string LastTenGames = "LastTenGames";
			/// <summary>This number indicates the number of bonus rolls used in the current week.</summary>
			public const string BonusRollUsedWeek = "BonusRollUsedWeek";
			/// <summary>This number indicates the number of turns taken in the current week.</summary>
			public const string TurnsPerWeek = "TurnsPerWeek";
			/// <summary>This number indicates the number of bonus rolls used in the current week during tournament play only.</summary>
			public const string BonusRollUsedWeekTournament = "BonusRollUsedWeekTournament";
			/// <summary>This number indicates the number of turns taken in the current week during tournament play only.</summary>
			public const string TurnsPerWeekTournament = "TurnsPerWeekTournament";
			/// <summary>This number indicates the number of bonus rolls used in the current week during PvP play only.</summary>
			public const string BonusRollUsedWeekPvp = "BonusRollUsedWeekPvp";
			/// <summary>This number indicates the number of turns taken in the current week during PvP play only.</summary>
			public const string TurnsPerWeekPvp = "TurnsPerWeekPvp";
			/// <summary>This number indicates the number of bonus rolls used in the current week during DMS play only.</summary>
			public const string BonusRollUsedWeekDms = "BonusRollUsedWeekDms";
			/// <summary>This number indicates the number of turns taken in the current week during DMS play only.</summary>
			public const string TurnsPerWeekDms = "TurnsPerWeekDms";
			/// <summary>This number indicates the number of bonus rolls used in the current week during Fast Play only.</summary>
			public const string BonusRollUsedWeekFastPlay = "BonusRollUsedWeekFastPlay";
			/// <summary>This number indicates the number of turns taken in the current week during Fast Play only.</summary>
			public const string TurnsPerWeekFastPlay = "TurnsPerWeekFastPlay";
			/// <summary>This number indicates the number of games a player has completed in a async PvP game.</summary>
			public const string GamesCompletedPerWeekPvp = "GamesCompletedPerWeekPvp";
			/// <summary>This number indicates the number of games a player has forfeited in a async PvP game.</summary>
			public const string GamesForfeitedPerWeekPvp = "GamesForfeitedPerWeekPvp";
			/// <summary>This number indicates the number of games a player has accepted in a async PvP game.</summary>
			public const string GamesAcceptedPerWeekPvp = "GamesAcceptedPerWeekPvp";
			/// <summary>This number indicates the number of games a player has declined in a async PvP game.</summary>
			public const string GamesDeclinedPerWeekPvp = "GamesDeclinedPerWeekPvp";
			/// <summary>This number indicates the total number of upper bonuses.</summary>
			public const string UpperBonuses = "UpperBonuses";
			/// <summary>This number indicates the total number of three of a kind.</summary>
			public const string ThreeOfAKinds = "ThreeOfAKinds";
			/// <summary>This number indicates the total number of four of a kind.</summary>
			public const string FourOfAKinds = "FourOfAKinds";
			/// <summary>This number indicates the total number of full houses.</summary>
			public const string FullHouses = "FullHouses";
			/// <summary>This number indicates the total number of small straights.</summary>
			public const string SmallStraights = "SmallStraights";
			/// <summary>This number indicates the total number of large straights.</summary>
			public const string LargeStraights = "LargeStraights";
			/// <summary>This number indicates the total number of yahtzees.</summary>
			public const string Yahtzees = "Yahtzees";
			/// <summary>This number indicates the total number of chances.</summary>
			public const string Chances = "Chances";
			/// <summary>This number indicates the total percentage of upper bonuses.</summary>
			public const string UpperBonusesPct = "UpperBonusesPct";
			/// <summary>This number indicates the total percentage of three of a kind.</summary>
			public const string ThreeOfAKindsPct = "ThreeOfAKindsPct";
			/// <summary>This number indicates the total percentage of four of a kind.</summary>
			public const string FourOfAKindsPct = "FourOfAKindsPct";
			/// <summary>This number indicates the total percentage of full houses.</summary>
			public const string FullHousesPct = "FullHousesPct";
			/// <summary>This number indicates the total percentage of small straights.</summary>
			public const string SmallStraightsPct = "SmallStraightsPct";
			/// <summary>This number indicates the total percentage of large straights.</summary>
			public const string LargeStraightsPct = "LargeStraightsPct";
			/// <summary>This number indicates the total percentage of yahtzees.</summary>
			public const string YahtzeesPct = "YahtzeesPct";
			/// <summary>This number indicates the number of games in which a player had 5 of a kind more than once</summary>
			public const string MultiFiveOfAKindGames = "MultiFiveOfAKindGames";
			/// <summary>The average points</summary>
			public const string OverallAverageTotal = "OverallAverageTotal";
			/// <summary>The average points</summary>
			public const string OverallAverageGames = "OverallAverageGames";
			/// <summary>The average points</summary>
			public const string OverallAverageScore = "OverallAverageScore";
			/// <summary>The Highest score for the recurring challenge</summary>
			public const string RecurringChallengeHighestScore = "RecurringChallengeHighestScore";
			/// <summary>The total Completions for the recurring challenge</summary>
			public const string RecurringChallengeCompletions = "RecurringChallengeCompletions";
			/// <summary>The Total Score earned playing PvP Wagering</summary>
			public const string PvPWageringTotalScore = "PvPWageringTotalScore";
			/// <summary>The Total games completed playing PvP Wagering</summary>
			public const string PvPWageringTotalGames = "PvPWageringTotalGames";
			/// <summary>The Average Score earned playing PvP Wagering</summary>
			public const string PvPWageringAverageScore = "PvPWageringAverageScore";
			/// <summary>Total PvP Wagering Games Won</summary>
			public const string PvPWageringGamesWon = "PvPWageringGamesWon";
			/// <summary>Total Bonus Rolls Won Playing PvP Wagering</summary>
			public const string PvPWageringBonusRollsWon = "PvPWageringBonusRollsWon";
			/// <summary>The total number of team goals completed over the player's lifetime. (Contributor, Creator)</summary>
			public const string DailyTeamGoalsCompleted = "DailyTeamGoalsCompleted";
			/// <summary>The total number of Daily Team Goal Challenges completed over the player's lifetime.</summary>
			public const string DailyTeamGoalChallengesCompleted = "DailyTeamGoalChallengesCompleted";
			/// <summary>The total number of Daily Team Goal Challenges completed over the player's lifetime that the player was added to.</summary>
			public const string DailyTeamGoalContributorChallengesCompleted = "DailyTeamGoalContributorChallengesCompleted";
			/// <summary>A Rival is in the player's rival list as long as they have a PvP game with your player within the last two weeks.</summary>
			public const string ActiveRivalCount = "ActiveRivalCount";
			/// <summary>Reports the current League Id.</summary>
			public const string TournamentsXCurrentLeagueId = "TournamentsXCurrentLeagueId";

			/// <summary>
			/// Keys one win-streak stat per tier, e.g. tier "Gold" gives
			/// "PvPWageringWinStreak.Gold".
			/// </summary>
			public static string GetPvPWageringWinStreakStat(string tierKey)
			{
				return String.Format("PvPWageringWinStreak.{0}", tierKey);
			}

			/// <summary>
			/// Level 5 gives "BiggestWinnerLevel5". GetLevelFromBiggestWinnerStat reverses this, so
			/// both must keep the same prefix.
			/// </summary>
			public static string GetBiggestWinnerLevelStat(int level)
			{
				return String.Format("{0}{1}", GetBiggestWinnerLevelPrefix(), level);
			}

			public static string GetBiggestWinnerLevelPrefix()
			{
				return "BiggestWinnerLevel";
			}

			/// <summary>
			/// Strips the prefix and returns the rest as a string. The input is assumed to start
			/// with the prefix. A string shorter than the prefix makes Remove throw.
			/// </summary>
			public static string GetLevelFromBiggestWinnerStat(string stat)
			{
				return stat.Remove(0, GetBiggestWinnerLevelPrefix().Length);
			}

			/// <summary>
			/// Level 3 gives "RivalsAboveLevel.3". Unlike the biggest-winner keys, this one uses a
			/// dot separator and has no inverse helper.
			/// </summary>
			public static string GetRivalsAboveLevel(int level)
			{
				return String.Format("RivalsAboveLevel.{0}", level);
			}
		}

		public static class MasterShowdown
		{
			/// <summary>This is for max Master events defeated for each tier.</summary>
			public const string DmsMaxDefeatedMasterTierPrefix = "DmsMaxDefeatedMasterTier";
			/// <summary>This is for the number of games played by the player.</summary>
			public const string DmsGamesPlayed = "DmsGamesPlayed";
			/// <summary>This is for the number of games won by the player.</summary>
			public const string DmsGamesWon = "DmsGamesWon";
			/// <summary> The total score for the player.</summary>
			public const string DmsTotalScore = "DmsTotalScore";
			/// <summary>This is the total number of games played on average in a master showdown.</summary>
			public const string DmsAverageGames = "DmsAverageGames";
			/// <summary>This is the average score in a master showdown.</summary>
			public const string DmsAverageTotal = "DmsAverageTotal";
			/// <summary>This is the average score in a master showdown.</summary>
			public const string DmsAverageScore = "DmsAverageScore";
			/// <summary>Number of seasonal currency earned during DMS in a season event.</summary>
			public const string LifetimeDmsSeasonEventCurrency = "LifetimeDmsSeasonEventCurrency";

			/// <summary>
			/// Inverse of GetDmsMaxDefeatedMasterTierStat: "DmsMaxDefeatedMasterTier4" gives "4".
			/// The input must start with the prefix.
			/// </summary>
			public static string GetTierFromDmsMaxDefeatedMasterTierStat(string stat)
			{
				return stat.Remove(0, DmsMaxDefeatedMasterTierPrefix.Length);
			}

			/// <summary>
			/// Tier 4 gives "DmsMaxDefeatedMasterTier4", with no separator between prefix and tier.
			/// </summary>
			public static string GetDmsMaxDefeatedMasterTierStat(int tier)
			{
				return String.Format("{0}{1}", DmsMaxDefeatedMasterTierPrefix, tier);
			}
		}

		/// <summary>
		/// The constant names here do not match their values: Win is stored as "WinTournament" and
		/// WinnerCircle as "WinnerCircleTournament". Look up by value, not by name.
		/// </summary>
		public static class Tournaments
		{
			/// <summary>The number of tournaments won.</summary>
			public const string WinnerCircle = "WinnerCircleTournament";
			/// <summary>The number of premium tournaments won.</summary>
			public const string WinnerCirclePremium = "WinnerCirclePremiumTournament";
			/// <summary>The number of tournaments in the honorable menion circle.</summary>
			public const string HonorableMention = "HonorableMentionTournament";
			/// <summary>The number of premium tournaments in the honorable mention circle.</summary>
			public const string HonorableMentionPremium = "HonorableMentionPremiumTournament";
			/// <summary>The number of tournaments won.</summary>
			public const string Win = "WinTournament";
			/// <summary>The number of premium tournaments won.</summary>
			public const string WinPremium = "WinPremiumTournament";
			/// <summary>The number of fast play tournaments won.</summary>
			public const string WinFastPlay = "WinFastPlay";
			/// <summary>The number of fast play tournaments completed.</summary>
			public const string FastPlaysCompleted = "FastPlaysCompleted";
			/// <summary>The number of tournaments completed.</summary>
			public const string TournamentsCompleted = "TournamentsCompleted";
			/// <summary>The best rank earned in a defined fast play tier</summary>
			public const string BestFastPlayRank = "BestFastPlayRank";
			/// <summary>
			/// No description is kept for these two keys. Only their stored values are fixed.
			/// </summary>
			public const string VanityFrameWinFastPlay = "VanityFrameWinFastPlay";
			public const string VanityFrameWinTournament = "VanityFrameWinTournament";
			/// <summary>Defines if the user has completed RP ONCE.</summary>
			public const string RankedPlayLegendary = "RankedPlayLegendary";
			/// <summary>Defines the highest tier eearned in Ranked Play.</summary>
			public const string RankedPlayHighestLevelReached = "RankedPlayHighestLevel";
			/// <summary>Defines if the player had reached the master/highest rank havent reached legendary</summary>
			public const string RankedPlayReachedMaster = "RankedPlayReachedMaster";
			/// <summary>Defines the amount of season currency earned during a tournament season.</summary>
			public const string LifetimeTournamentSeasonEventCurrency = "LifetimeTournamentSeasonEventCurrency";

			/// <summary>The total prizes won for a particular commodity. We must track each commodity individually in this scenario.</summary>
			public static string TotalTournamentPrizesWonOf(string commodityKey)
			{
				// One key per commodity, e.g. "TournamentPrize.Coins".
				return String.Format("TournamentPrize.{0}", commodityKey);
			}

			/// <summary>The total prizes won for a particular commodity. We must track each commodity individually in this scenario.</summary>
			public static string TotalFastPlayPrizesWonOf(string commodityKey)
			{
				// One key per commodity, e.g. "FastPlayPrize.Coins".
				return String.Format("FastPlayPrize.{0}", commodityKey);
			}

			/// <summary>
			/// Tier index 2 gives "RankedPlayTier2".
			/// </summary>
			public static string GetRankedPlayTierStat(int tierIndex)
			{
				return String.Format("{0}{1}", GetRankedPlayTierPrefix(), tierIndex);
			}

			public static string GetRankedPlayTierPrefix()
			{
				return "RankedPlayTier";
			}

			/// <summary>
			/// Spaces are stripped from the tier name, so "Super Fast" gives
			/// "WinFastPlaySuperFast". Names that differ only by spaces share one key. A null name
			/// throws.
			/// </summary>
			public static string GetWinFastPlayTierStat(string tierName)
			{
				return String.Format("{0}{1}", WinFastPlay, tierName.Replace(" ", ""));
			}

			/// <summary>
			/// Same space stripping as above: "Super Fast" gives "FastPlaysCompletedSuperFast".
			/// </summary>
			public static string GetFastPlaysCompletedTierStat(string tierName)
			{
				return String.Format("{0}{1}", FastPlaysCompleted, tierName.Replace(" ", ""));
			}
		}

		/// <summary>
		/// Both prefixes already end in a dot, so the helpers append the key directly. The stored
		/// text "TimedClaimed" is part of the key and must stay as written.
		/// </summary>
		public static class PrizeBoxes
		{
			/// <summary>
			/// The prefixes are private, so these keys can only be built through the helpers below.
			/// </summary>
			private const string TimesCommodityReceived = "PrizeBox.TimesCommodityReceived.";
			private const string TimesClaimed = "PrizeBox.TimedClaimed.";

			public static string GetTimesCommodityReceivedStat(string commodityKey)
			{
				// "Coins" gives "PrizeBox.TimesCommodityReceived.Coins".
				return String.Format("{0}{1}", TimesCommodityReceived, commodityKey);
			}

			public static string GetTimesClaimedStat(string prizeBoxType)
			{
				return String.Format("{0}{1}", TimesClaimed, prizeBoxType);
			}
		}

		/// <summary>
		/// These keys carry a "GiftingGame." prefix. The top-level keys carry no prefix.
		/// </summary>
		public static class GiftingGame
		{
			/// <summary>The number of gifts sent</summary>
			public const string GiftsSent = "GiftingGame.GiftsSent";
			/// <summary>The number of gifts received</summary>
			public const string GiftsReceived = "GiftingGame.GiftsReceived";
		}

		/// <summary>
		/// Distinct from Dice.NumberOfGamesCompleted because of the "PvPWagering." prefix.
		/// </summary>
		public static class PvPWagering
		{
			/// <summary>The number of PvP Games Completed</summary>
			public const string NumberOfGamesCompleted = "PvPWagering.NumberOfGamesCompleted";
		}

		public static class RankedPlay
		{
			/// <summary>Number of seasonal currency earned during ranked play season event</summary>
			public const string LifetimeRankedPlaySeasonEventCurrency = "LifetimeRankedPlaySeasonEventCurrency";

			/// <summary>Number of ranked play games completed during a ranked play season event</summary>
			public const string LifetimeRankedPlaySeasonGamesPlayed = "LifetimeRankedPlaySeasonGamesPlayed";

			/// <summary>Number of ranked play points scored during a ranked play season event</summary>
			public const string LifetimeRankedPlaySeasonScore = "LifetimeRankedPlaySeasonScore";
		}
	}
}
