/*
 * Static lookup data for boosters: which types count as pre-level, the ordered lists of pre-level
 * and normal boosters, and a map from commodity ID strings to booster types.
 */
namespace EvtaTix.Match.Core
{
    using System.Collections.Generic;

    public static class BoosterUtils
    {
        public const string INFINITE_LIVES_ID = "UnlimitedLives";

        /// <summary>
        /// Four types count as pre-level here: the three random-replacement types and EXTRA_MOVE.
        /// </summary>
        public static bool IsBoosterTypePreLevel(this BoosterType boosterType)
        {
            switch (boosterType)
            {
                case BoosterType.MATCH5_RANDOM_REPLACEMENT:
                case BoosterType.MATCH6_RANDOM_REPLACEMENT:
                case BoosterType.MATCH4L_RANDOM_REPLACEMENT:
                case BoosterType.EXTRA_MOVE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so callers can reorder or edit the result without
        /// changing what later reads return.
        /// </summary>
        public static List<BoosterType> AvailableOrderedPreLevelBoosters
        {
            get
            {
                return new List<BoosterType>
            {
                BoosterType.MATCH4L_RANDOM_REPLACEMENT,
                BoosterType.MATCH5_RANDOM_REPLACEMENT,
                BoosterType.MATCH6_RANDOM_REPLACEMENT,
            };
            }
        }

        /// <summary>
        /// Also returns a fresh list on each read; callers receive the boosters in this order, and
        /// COLOR_BREAKER is not included.
        /// </summary>
        public static List<BoosterType> AvailableOrderedNormalBoosters
        {
            get
            {
                return new List<BoosterType>
            {
                BoosterType.SINGLE_BREAKER,
                BoosterType.ROW_BREAKER,
                BoosterType.COLUMN_BREAKER,
                BoosterType.PLUS_BREAKER,
                BoosterType.FREE_SWAP
            };
            }
        }

        /// <summary>
        /// Keys are case-sensitive commodity IDs. Looking up an absent ID with the indexer throws
        /// KeyNotFoundException, so TryGetValue suits IDs that may be unknown. EXTRA_MOVE has no
        /// entry.
        /// </summary>
        public static readonly Dictionary<string, BoosterType> BoostersCommodityDic = new Dictionary<string, BoosterType>
        {
            {"SingleBreaker", BoosterType.SINGLE_BREAKER},
            {"RowBreaker", BoosterType.ROW_BREAKER},
            {"PlusBreaker", BoosterType.PLUS_BREAKER},
            {"FreeSwap", BoosterType.FREE_SWAP},
            {"ColorBreaker", BoosterType.COLOR_BREAKER},
            {"ColumnBreaker", BoosterType.COLUMN_BREAKER},
            {"Match5RandomReplacement", BoosterType.MATCH5_RANDOM_REPLACEMENT},
            {"Match6RandomReplacement", BoosterType.MATCH6_RANDOM_REPLACEMENT},
            {"Match4LRandomReplacement", BoosterType.MATCH4L_RANDOM_REPLACEMENT}
        };

        public static readonly List<string> PreLevelBoostersCommodityIDs = new List<string>
        {
            "Match6Unlimited",
            "Match5Unlimited",
            "Match4Unlimited",
        };
    }
}
