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

    /// <summary>
    /// 0 while the device holds no inventory yet: it is loaded then, and the panels are told when it is in.
    /// </summary>
    public int GetCommodityItemQuantity(string commodityKey)
    {
        Inventory inventory = CommonServiceFactory.GetService<InventoryService>().Inventory;
        if (inventory == null)
        {
            if (!_loading)
            {
                _loading = true;
                RequestManager.UpdateInventory(() => _loading = false);
            }
            return 0;
        }
        return inventory.GetQuantity(commodityKey);
    }

    private bool _loading;

    /// <summary>
    /// The most lives the player can hold, as the transaction server reports them.
    /// </summary>
    public int GetLivesCap()
    {
        return SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.MaxNumLives;
    }
}
