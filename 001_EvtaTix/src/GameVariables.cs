using System.Collections.Generic;
using EvtaTix.Utilities;
using Newtonsoft.Json;

/// <summary>
/// The server's game variables (Variables/variables.json) as GameManager.ParseGameVariables sets
/// them: client version limits, store links, feature and ad settings.
/// </summary>
public class GameVariables
{
    /// <summary>
    /// One set of variables. The file maps a minimum client build number to a set, and a client
    /// takes the set with the highest build number it has reached.
    /// </summary>
    public class JsonSchema
    {
        public bool? allowUnlimitedLives;
        public int minClientVersion;
        public int latestClientVersion;
        public string GooglePlayLink;
        public string AppStoreLink;
        public string[] ignoredCurrencySymbols;
        public Dictionary<string, object> LeanplumDefaults;
        public IdleTexts idleTextsConfiguration;
        public List<string> disabledPassivePowerups;
        public int incentivizedAdVerifyTimeout;
        public string[] disabledFeatures;
        public Dictionary<string, int> USDBundleMapping;
        public Dictionary<string, bool> characterContent;
        public Dictionary<string, int> facebookConnectReward;
        public int idleBaseChestCost;
        public int idleCoinTapCount;
        public int[] puzzleExtraMovesCost;
        public float[] puzzleStarMultipliers;
        public int templeOfChampionsBonusStars;
        public AllIdleTutorialStageData idleTutorialStages;
    }

    public bool AllowUnlimitedLives { get; set; }
    public int MinimumClientVersion { get; set; }
    public int LatestClientVersion { get; set; }
    public string GooglePlayLink { get; set; }
    public string AppStoreLink { get; set; }
    public string[] IgnoredCurrencySymbols { get; set; }
    public Dictionary<string, object> LeanplumDefaults { get; set; }
    public IdleTexts IdleTextsConfiguration { get; set; }
    public List<string> DisabledPassivePowerups { get; set; }
    /// <summary>
    /// What connecting to Facebook earns, by item id (FacebookIncentiveWidget shows it).
    /// </summary>
    public Dictionary<string, int> FacebookConnectReward { get; set; }
    /// <summary>
    /// Coins of the first idle chest; each chest costs this times its CostMultiplier.
    /// </summary>
    public int IdleBaseChestCost { get; set; }
    /// <summary>
    /// Tapped idle coins that count within one window of the server's.
    /// </summary>
    public int IdleCoinTapCount { get; set; }
    /// <summary>
    /// The hard currency price of each extra moves purchase in a level, in order; later purchases
    /// pay the last price (PurchaseUtils).
    /// </summary>
    public int[] PuzzleExtraMovesCost { get; set; }
    /// <summary>
    /// Each star's share of a level's points, as a multiple of the level's star value, in star
    /// order (LevelSessionData's boundaries).
    /// </summary>
    public float[] PuzzleStarMultipliers { get; set; }
    /// <summary>
    /// The stars a Temple of Champions level adds to those won.
    /// </summary>
    public int TempleOfChampionsBonusStars { get; set; }
    /// <summary>
    /// The idle mode's tutorial steps, stage by stage (TutorialManager).
    /// </summary>
    public AllIdleTutorialStageData AllIdleTutStageData { get; set; }

    /// <summary>
    /// The multiplier of a star; stars past the list take the last one.
    /// </summary>
    public float GetPuzzleStarMultiplier(int star)
    {
        return PuzzleStarMultipliers[System.Math.Min(star, PuzzleStarMultipliers.Length - 1)];
    }

    /// <summary>
    /// Returns the set for the highest minimum build number not above clientBuildNumber, or null
    /// when the file has none for this client.
    /// </summary>
    public static JsonSchema ParseForClientVersion(string json, int clientBuildNumber)
    {
        Dictionary<int, JsonSchema> setsByMinimumBuild = JsonConvert.DeserializeObject<Dictionary<int, JsonSchema>>(json);

        JsonSchema selected = null;
        int selectedBuild = int.MinValue;
        foreach (KeyValuePair<int, JsonSchema> entry in setsByMinimumBuild)
        {
            if (entry.Key <= clientBuildNumber && entry.Key >= selectedBuild)
            {
                selected = entry.Value;
                selectedBuild = entry.Key;
            }
        }

        if (selected == null)
        {
            DebugLog.LogError("No game variables for client build " + clientBuildNumber);
        }

        return selected;
    }
}
