/*
 * These are string constants naming item categories. Each value equals its field name except
 * RedemptionToken, whose value is the plural "RedemptionTokens".
 */
namespace TorneVik.Common
{
    /// <summary>
    /// Because these are const, each value is copied into the calling assembly at compile time, so
    /// changing one means rebuilding every caller.
    /// </summary>
    public static class CategoryKeys
    {
        public const string IAPCurrency = "IAPCurrency";
        public const string Coins = "Coins";
        public const string PowerUps = "PowerUps";
        public const string Advertisements = "Advertisements";
        public const string Achievements = "Achievements";
        public const string MachineUnlocks = "MachineUnlocks";
        public const string MachineUnlockKeys = "MachineUnlockKeys";
        public const string Tournaments = "Tournaments";        //Used to purchase access to tourneys or increased attempts
        public const string Energy = "Energy";
        public const string Themes = "Themes";
        public const string Scratchers = "Scratchers";
        public const string EventCurrency = "EventCurrency";    // Used for events to purchase upgrades and rewards
        public const string VanityDice = "VanityDice";
        public const string DiamondDice = "DiamondDice";
        public const string VanityFrames = "VanityFrames";
        /// <summary>
        /// Callers compare against the value, so a string "RedemptionToken" without the trailing s
        /// does not match this key.
        /// </summary>
        public const string RedemptionToken = "RedemptionTokens";
        public const string GachaTokens = "GachaTokens";
    }
}
