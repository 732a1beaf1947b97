namespace EconomyUnitTests
{
    // The types of Bundles that are currently available in the economy editor.
    public enum BundleType
    {        
        /// <summary>
        /// Implicit values follow declared order, so add new bundle types only at the end.
        /// </summary>
        BUILDABLE,
        IN_GAME,
        LOGIN_BONUS,
        LEVEL_REWARD,
        QUEST_REWARD, 
        GUILD_REWARD,
        IAP,
        DAILY_SPIN
    };
}
