/*
 * Keeps the player's inventory in the disk cache and reconciles it with server replies. Local
 * adjustments change cached quantities immediately and raise per-item events. Server requests
 * record their start time, so a reply replaces the cached inventory only if no later-started
 * request has already done so, unless forced. Replacing the inventory through the Inventory
 * property compares old and new quantities, raises an item event for each new or changed item, and
 * then raises one whole-inventory event. Adjustment requests can be chained by dependency, which
 * the batch overload uses to send several adjustments in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;
using UnityEngine;

namespace TorneVik.Client.Services
{
    public class InventoryService
    {
        /// <summary>
        /// Start time of the request whose reply last replaced the inventory; replies from requests
        /// started earlier are dropped.
        /// </summary>
        private DateTime LastRequestTime { get; set; }
        public Inventory Inventory
        {
            get
            {
                return DiskBasedCache.Get<Inventory>(CacheKeys.InventoryKey);
            }
            private set
            {
                // Snapshot taken before the cache is overwritten, since the getter reads the
                // cache.
                var previousItems = CreateInventoryDictionary();
                DiskBasedCache.Set(CacheKeys.InventoryKey, value);
                if (value != null)
                {
                    // Only items present in the new inventory are compared, so items that vanished
                    // raise no item event. Example: old coins 5 and new coins 8 raises an event
                    // with previous quantity 5; unchanged gems raise none.
                    foreach (var item in CreateInventoryDictionary())
                    {
                        InventoryItem previousItem = null;
                        if (previousItems != null)
                            previousItems.TryGetValue(item.Key, out previousItem);

                        if (previousItem == null || previousItem.Quantity != item.Value.Quantity)
                            InventoryItemUpdate(item.Value, previousItem == null ? 0 : previousItem.Quantity, true);
                    }
                }
                // Raised even when the inventory is set to null.
                DomainEvents.Raise(new InventoryUpdatedEvent());
            }
        }

        protected static void InventoryItemUpdate(InventoryItem inventoryItem, int previousQuantity, bool entireInventoryUpdated = false)
        {
            DomainEvents.Raise(new InventoryItemUpdatedEvent(inventoryItem, previousQuantity, entireInventoryUpdated));
        }

        private Dictionary<string, InventoryItem> CreateInventoryDictionary()
        {
            return Inventory?.ToDictionary();
        }

        public Error AdjustInventoryLocally(string commodityKey, int quantity)
        {
            if (quantity == 0)
                return null;
            // Before any inventory is cached, an empty one is cached for the change to apply to.
            var inventoryItem = DiskBasedCache.GetOrCreate(CacheKeys.InventoryKey, () => new Inventory()).Get(commodityKey);

            if (inventoryItem == null)
                inventoryItem = Inventory.Create(commodityKey);


            // Example: a quantity of -5 against 3 held returns InsufficientFunds and changes
            // nothing; -3 brings the quantity to 0.
            if (quantity < 0 && Math.Abs(quantity) > inventoryItem.Quantity)
                return Errors.Economy.InsufficientFunds;

            var previousQuantity = inventoryItem.Quantity;
            inventoryItem.Quantity += quantity;

            InventoryItemUpdate(inventoryItem, previousQuantity);
            // Writes the cache directly rather than through the Inventory setter, so only the
            // single item event is raised.
            DiskBasedCache.Set(CacheKeys.InventoryKey, Inventory);

            return null;
        }

        public NetworkRequest AdjustInventory(List<KeyValuePair<string, int>> commodityKeyAndQuantityPairs, Action<Error> onComplete)
        {
            if (commodityKeyAndQuantityPairs == null || commodityKeyAndQuantityPairs.Count == 0)
            {
                onComplete?.Invoke(null);
                return null;
            }
            NetworkRequest lastRequestMade = null;
            Error responseError = null;
            for (int i = 0; i < commodityKeyAndQuantityPairs.Count; i++)
            {
                var commodityKey = commodityKeyAndQuantityPairs[i].Key;
                var quantity = commodityKeyAndQuantityPairs[i].Value;
                // Every request but the last is sent at low priority and marked as part of the
                // batch; the last is high priority and not marked, so only its reply refreshes the
                // cached inventory.
                var priority = i == commodityKeyAndQuantityPairs.Count - 1 ? NetworkRequestPriority.High : NetworkRequestPriority.Low;
                Action<Error> callback;
                // Earlier callbacks keep the first error; the last callback passes that error, or
                // its own if there was none, to onComplete.
                if (i < commodityKeyAndQuantityPairs.Count - 1)
                {
                    callback = (error) => responseError = responseError ?? error;
                }
                else
                {
                    callback = (error) => onComplete?.Invoke(responseError ?? error);
                }
                // Each request depends on the one before, so the adjustments are chained in list
                // order; every callback is non-null, so none is applied locally first.
                lastRequestMade = AdjustInventory(commodityKey, quantity, LedgerEntryType.Unknown, ReferenceType.Game, callback, lastRequestMade, priority, priority == NetworkRequestPriority.Low);
            }
            return lastRequestMade;
        }

        public NetworkRequest AdjustInventory(string commodityKey, int quantity, Action<Error> onComplete = null, 
            NetworkRequest dependsOnRequest = null, 
            NetworkRequestPriority priority = NetworkRequestPriority.High, 
            bool partOfInventoryBatch = false)
        {
            return AdjustInventory(commodityKey, quantity, LedgerEntryType.Unknown, ReferenceType.Game, onComplete, dependsOnRequest, priority, false, false);
        }

        public NetworkRequest AdjustInventory(string commodityKey, int quantity,
            LedgerEntryType entryType,
            ReferenceType referenceType,
            Action<Error> onComplete = null,
            NetworkRequest dependsOnRequest = null,
            NetworkRequestPriority priority = NetworkRequestPriority.High,
            bool partOfInventoryBatch = false,
            bool isDebugRequest = false)
        {
            if (quantity == 0)
            {
                onComplete?.Invoke(null);
                return null;
            }
            // Without a callback the change is applied to the cache first, and an insufficient
            // balance stops the request and returns null.
            if (onComplete == null)
            {
                var error = AdjustInventoryLocally(commodityKey, quantity);
                if (error != null)
                {
                    onComplete?.Invoke(error);
                    return null;
                }
            }
            var request = new CommodityCreditRequest
            {
                UserId = Singleton<UserService>.Instance.User.Id,
                CommodityKey = commodityKey,
                Quantity = quantity,
                LedgerEntryType = (LedgerEntryTypeDto)entryType,
                ReferenceType = referenceType,
                ItemType = InventoryItemType.InventoryConsumption,
                TransactionId = Guid.NewGuid().ToString("N"),
                Memo = isDebugRequest ? "Debug Console" : (quantity > 0 ? "In game bonus" : "In game use"),
            };
            var requestTime = DateTime.UtcNow;

            var networkRequest = CommonServiceFactory.GetService<NetworkRequestFactory>().AdjustInventory(request, response =>
            {
                if (response == null)
                {
                    Debug.LogError("Null response to AdjustInventory");
                    return;
                }
                else if ((onComplete == null && !response.IsSuccess) || !partOfInventoryBatch)
                {
                    // The reply replaces the cached inventory, forced, for any non-batch request,
                    // and also for a failed request with no callback, whose change was already
                    // applied locally. When the reply has no items, a full inventory fetch is
                    // queued instead.
                    if (response.Data != null)
                    {
                        var inventory = new Inventory(response.Data.Items);
                        UpdateInventory(inventory, requestTime, true);
                    }
                    else
                    {
                        NetworkService.QueueNetworkRequest(UpdateInventory((newInventoryError) => { }, NetworkRequestPriority.High, true));
                    }
                }
                onComplete?.Invoke(response.Error);
            }, priority);
            networkRequest.DependsOn = dependsOnRequest;
            return networkRequest;
        }

        public NetworkRequest UpdateInventory(Action<Error> onComplete, NetworkRequestPriority priority = NetworkRequestPriority.High, bool forceUpdate = false)
        {
            var requestTime = DateTime.UtcNow;
            return CommonServiceFactory.GetService<NetworkRequestFactory>().UpdateInventory(response =>
            {
                if (response != null && response.Data != null && response.IsSuccess)
                {
                    var inventory = new Inventory(response.Data);
                    UpdateInventory(inventory, requestTime, forceUpdate);
                }

                // A null response is reported as a serialization error rather than as success.
                if (response == null)
                    onComplete?.Invoke(Errors.General.SerializationError);
                else
                    onComplete?.Invoke(response.Error);
            }, priority);
        }

        /// <summary>Updates the local inventory response with the supplied one, given the caller's known request time.</summary>
        /// <param name="updatedInventory">New inventory to use, if more recent the current local inventory</param>
        public void UpdateInventory(Inventory updatedInventory, DateTime? requestTime = null, bool forceUpdate = false)
        {
            var reqTime = requestTime ?? DateTime.UtcNow;

            // A stored time later than this request's start means a newer reply was already
            // applied; equal times still update.
            var diff = LastRequestTime.ToUniversalTime() > reqTime.ToUniversalTime();

            if (updatedInventory == null || (!forceUpdate && diff))
            {
                return;
            }

            // The setter raises the item events and the inventory event.
            Inventory = updatedInventory;
            LastRequestTime = reqTime;
        }

        public NetworkRequest UpdateAllPossibleInventory(Action<Error> onComplete, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            var requestTime = DateTime.UtcNow;
            var networkRequest = CommonServiceFactory.GetService<NetworkRequestFactory>().AllPossibleInventory(response =>
            {
                //if the inventory has been updated recently by another request, don't overwrite it.
                if (response != null && response.Data != null && LastRequestTime < requestTime)
                {
                    // Unlike UpdateInventory, this checks neither IsSuccess nor a force flag, and
                    // it needs a strictly later request time.
                    Inventory = response.Data.Inventory;
                    LastRequestTime = requestTime;
                }

                onComplete?.Invoke(response == null ? Errors.General.SerializationError : response.Error);
            }, priority);

            NetworkService.QueueNetworkRequest(networkRequest);

            return networkRequest;
        }
    }
}
