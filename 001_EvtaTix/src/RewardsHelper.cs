using Pantheon.Common.Commodities;
using TorneVik.Common;

/// <summary>
/// Sorts a chest's rewards: gems, the idle runners' character tokens, and the other items.
/// </summary>
public static class RewardsHelper
{
    public static bool IsHardCurrency(string commodityKey)
    {
        return commodityKey == Currency.Gem;
    }

    /// <summary>
    /// A character token is the token of one of the idle mode's runners.
    /// </summary>
    public static bool IsCharacter(string commodityKey)
    {
        return SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerByTokenId(commodityKey) != null;
    }

    public static bool IsCharacter(LineItemAdjustmentDto reward)
    {
        return IsCharacter(reward.CommodityKey);
    }

    public static bool IsNotCharacter(LineItemAdjustmentDto reward)
    {
        return !IsCharacter(reward);
    }
}
