/*
 * Converts between BoosterType values and their string commodity keys in both directions. The two
 * switch statements mirror each other: each of the eleven booster types maps to one key, and that
 * key maps back to the same type. Any input outside those pairs logs a warning and returns a
 * sentinel instead of throwing.
 */
using EvtaTix.Match.Core;

public static class InventoryUtils
{
    /// <summary>
    /// Gets the commodity key for booster type.
    /// </summary>
    /// <returns>The commodity key for booster type.</returns>
    /// <param name="boosterType">Booster type</param>
    public static string GetCommodityKeyForBoosterType(BoosterType boosterType)
    {
        // A new BoosterType needs a case here and a matching case in
        // GetBoosterTypeForCommodityKey. Without both, it falls to the default branch and the
        // round trip breaks.
        switch (boosterType)
        {
            case BoosterType.EXTRA_MOVE:
                return "ExtraMove";
            case BoosterType.MATCH5_RANDOM_REPLACEMENT:
                return "Match5RandomReplacement";
            case BoosterType.MATCH6_RANDOM_REPLACEMENT:
                return "Match6RandomReplacement";
            case BoosterType.MATCH4L_RANDOM_REPLACEMENT:
                return "Match4LRandomReplacement";
            case BoosterType.MATCH4_RANDOM_REPLACEMENT:
                return "Match4RandomReplacement";
            case BoosterType.SINGLE_BREAKER:
                return "SingleBreaker";
            case BoosterType.ROW_BREAKER:
                return "RowBreaker";
            case BoosterType.COLUMN_BREAKER:
                return "ColumnBreaker";
            case BoosterType.PLUS_BREAKER:
                return "PlusBreaker";
            case BoosterType.COLOR_BREAKER:
                return "ColorBreaker";
            case BoosterType.FREE_SWAP:
                return "FreeSwap";
            // Unmapped values, such as BoosterType.INVALID, return an empty string, so callers
            // must check for it rather than use it as a key.
            default:
                UnityEngine.Debug.LogWarning(string.Format("No commodity key found for {0} BoosterType", boosterType.ToString()));
                return string.Empty;
        }
    }

    /// <summary>
    /// Gets the booster type for commodity key.
    /// </summary>
    /// <returns>The booster type for commodity key.</returns>
    /// <param name="commodityKey">Commodity key</param>
    public static BoosterType GetBoosterTypeForCommodityKey(string commodityKey)
    {
        // A C# string switch compares exactly and is case-sensitive, so "extramove" or "ExtraMove
        // " with a trailing space reaches the default branch. A null key also lands there, because
        // no case matches null.
        switch (commodityKey)
        {
            case "ExtraMove":
                return BoosterType.EXTRA_MOVE;
            case "Match5RandomReplacement":
                return BoosterType.MATCH5_RANDOM_REPLACEMENT;
            case "Match6RandomReplacement":
                return BoosterType.MATCH6_RANDOM_REPLACEMENT;
            case "Match4LRandomReplacement":
                return BoosterType.MATCH4L_RANDOM_REPLACEMENT;
            // This key is accepted here, and the forward switch maps
            // MATCH4_RANDOM_REPLACEMENT back to it.
            case "Match4RandomReplacement":
                return BoosterType.MATCH4_RANDOM_REPLACEMENT;
            case "SingleBreaker":
                return BoosterType.SINGLE_BREAKER;
            case "RowBreaker":
                return BoosterType.ROW_BREAKER;
            case "ColumnBreaker":
                return BoosterType.COLUMN_BREAKER;
            case "PlusBreaker":
                return BoosterType.PLUS_BREAKER;
            case "ColorBreaker":
                return BoosterType.COLOR_BREAKER;
            case "FreeSwap":
                return BoosterType.FREE_SWAP;
            // BoosterType.INVALID is the failure result, so an unknown key never throws and the
            // caller has to test for this value.
            default:
                UnityEngine.Debug.LogWarning(string.Format("No BoosterType found for {0} commodity key", commodityKey));
                return BoosterType.INVALID;
        }
    }
}
