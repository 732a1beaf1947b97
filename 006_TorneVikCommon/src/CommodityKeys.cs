/*
 * Gathers the string keys of well-known commodities as constants and exposes them all as one
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorneVik.Common
{
	public static class CommodityKeys
	{
        public const string USD = "USD";
        public const string USP = "USP";
        public const string Coins = "Coins";
        public const string Stars = "Stars";
        public const string NoAds = "NoAds";
        public const string Energy = "Energy";
        public const string FreeTournaments = "FreeTournaments";
        public const string DiceBonusRolls = "BonusRoll";
        public const string TournamentTokens = "TournamentToken";
        public const string DiamondDice = "DiamondDice";
        public const string UnknownScratcher = "UnknownScratcher";
        public const string UnknownWinningScratcher = "UnkwnWinnerScratcher";
        public const string EmptyScratcher = "EmptyScratcher";
        public const string Buffs = "BF.";
        public const string Subscription = "Subscription.";
        public const string ClubPoints = "Club.Points";
        public const string Key = "Key";
        public const string SecretMachine = "SecretMachine";

        /// <summary>
        /// Reflection picks every public static literal field of this class, which are exactly the
        /// const strings above, so a new const is included without further change. All itself is
        /// not a literal and is left out. The query is lazy, so each enumeration runs the
        /// reflection again.
        /// </summary>
        public static readonly IEnumerable<string> All = typeof(CommodityKeys).GetFields(BindingFlags.Static | BindingFlags.Public)
            .Where(f => f.IsLiteral)
            .Select(f => (string)f.GetValue(null));
	}
}
