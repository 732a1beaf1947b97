using Pantheon.Common.Commodities;
using TorneVik.Client.Services;
using TorneVik.Common;

/// <summary>
/// The player's items as the services' inventory holds them, for the panels that show gems and
/// rewards.
/// </summary>
public class InventoryManager
{
    /// <summary>
    /// Each reload of the services' inventory is told to the panels as the player's inventory update.
    /// </summary>
    public InventoryManager()
    {
        DomainEvents.RegisterDomainEventHandler<InventoryUpdatedEvent>(e => Events.Instance.Raise(new PlayerInventoryUpdatedEvent()));
    }

    public int GetGemsQuantity()
    {
        return GetCommodityItemQuantity(Currency.Gem);
    }

    public int GetCommodityItemQuantity(string commodityKey)
    {
        return CommonServiceFactory.GetService<InventoryService>().Inventory.GetQuantity(commodityKey);
    }

    /// <summary>
    /// The most lives the player can hold, as the transaction server reports them.
    /// </summary>
    public int GetLivesCap()
    {
        return SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.MaxNumLives;
    }
}
