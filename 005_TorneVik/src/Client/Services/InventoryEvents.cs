/*
 * Domain events the inventory service raises: a bare notice that the whole inventory was replaced,
 * and a per-item notice carrying the item, its quantity before the change, and whether it came
 * from a whole-inventory replacement.
 */
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public class InventoryUpdatedEvent : IDomainEvent { }
    public class InventoryItemUpdatedEvent : IDomainEvent
    {
        public InventoryItem InventoryItem { get; private set; }
        public int PreviousQuantity { get; private set; }
        public bool EntireInventoryUpdated { get; private set; }

        public InventoryItemUpdatedEvent(InventoryItem inventoryItem, int previousQuantity, bool entireInventoryUpdated = false)
        {
            InventoryItem = inventoryItem;
            PreviousQuantity = previousQuantity;
            EntireInventoryUpdated = entireInventoryUpdated;
        }
    }
}
