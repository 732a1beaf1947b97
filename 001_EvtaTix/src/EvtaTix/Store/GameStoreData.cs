/*
 * Keeps the player's in-memory store state: bundles, which are priced offers with cost and reward
 * maps, and inventory items with balances, both keyed by upper-cased ids. Items and bundles are
 * registered first. Balance reads and writes, affordability checks and bundle application then
 * look them up by exact key, so callers must pass upper-cased ids except to the ApplyBundle
 * overload that upper-cases its own. Applying a bundle subtracts each cost, optionally covers
 * shortfalls with hard currency priced by StoreManager, adds each reward, can count pending
 * transactions, and raises PlayerInventoryUpdatedEvent. BundleInfo's affordability checks read
 * balances from the GameManager-owned store, not from the object they are reached through.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using EvtaTix.TransactionServer;
using UnityEngine;
using Newtonsoft.Json;
using EvtaTix;
using EvtaTix.LocalDataCache;

namespace EvtaTix.Store
{

    /// <summary>
    /// One inventory entry: a balance plus a pending-transaction counter that ModifyItemBalance and
    /// ApplyBundle raise on request and that GameStoreData.DecrementPendingTransationCount lowers.
    /// </summary>
    public class InventoryItem
    {
        private int _pendingTransactionCounter = 0;

        public InventoryItem (string itemId)
        {
            ItemId = itemId;
        }

        /// <summary>
        /// Copies the id and balance only, so the copy's pending-transaction counter starts at 0.
        /// </summary>
        public InventoryItem (InventoryItem other)
        {
            ItemId = other.ItemId;
            Balance = other.Balance;
        }

        public string ItemId { get; private set; }

        public int Balance { get; set; }

        public int PendingTransactionCount {
            get { return _pendingTransactionCounter; }
        }

        public void IncrementPendingTransactionCount ()
        {
            _pendingTransactionCounter++;
        }

        public void DecrementPendingTransactionCount ()
        {
            // The counter is floored at 0: a decrement with nothing pending logs an error and
            // leaves it unchanged, so unmatched decrements cannot drive it negative.
            if (_pendingTransactionCounter <= 0) {
                DebugLog.LogError ("ERROR: Pending Transaction Count should never be negative!");
                return;
            }

            _pendingTransactionCounter--;
        }

        public enum Tag
        {
            TRANSACTION_COST,
            TRANSACTION_REWARD,
            BUILDABLE,
            COLLECTABLE,
            LEVEL_REWARD,
            QUEST_REWARD,
            VANITY,
            DISPLAYABLE,
            GUILD_REWARD,
            VEHICLE,
            CHARACTER,
            OUTFIT,
            CHEST_REWARD

        }
    }

    public class GameStoreData
    {
        //Bundles
        private Dictionary<string, BundleInfo> _bundleInfoById = new Dictionary<string, BundleInfo>();
        // Inventory lookup
        private Dictionary<string, InventoryItem> _inventoryItemById = new Dictionary<string, InventoryItem>();

        /// <summary>
        /// Null when no GameManager singleton exists; BundleInfo.CanAfford and
        /// GetMissingHardCurrencyCost go through this property, so they depend on a GameManager
        /// being present.
        /// </summary>
        public static GameStoreData Instance {
            get {
                return SingletonGameObject<GameManager>.Exists ? SingletonGameObject<GameManager>.Instance.StoreData : null;
            }
        }

        public GameStoreData ()
        {
            //This should only be instantiated by game manager
        }

        #region Public Methods
        /// <summary>
        /// Builds a store holding its own copy of every inventory item, so balance changes on the
        /// copy leave this store untouched; the copy has no bundles and all of its pending counters
        /// are 0.
        /// </summary>
        public GameStoreData CopyWithCurrentInventory ()
        {
            var data = new GameStoreData();
            // The dictionary is first cloned with the same item objects, then each value is
            // swapped for a fresh InventoryItem; the loop enumerates this store's dictionary, so
            // writing into the copy's dictionary during it is allowed.
            data._inventoryItemById = new Dictionary<string, InventoryItem> (_inventoryItemById);
            foreach (var key in _inventoryItemById) {
                data._inventoryItemById[key.Key] = new InventoryItem (_inventoryItemById[key.Key]);
            }
            return data;
        }

        /// <summary>
        /// Drops all bundles and items, balances included; items must be registered again before
        /// their balances can be read or set.
        /// </summary>
        public void Reset()
        {
            ClearBundleData();
            _inventoryItemById = new Dictionary<string, InventoryItem>();
        }

        public void ClearBundleData()
        {
            _bundleInfoById = new Dictionary<string, BundleInfo>();
        }

        //Bundles
        public List<string> AllBundleIds {
            get {return new List<string> (_bundleInfoById.Keys);}
        }

        public List<string> AllItemIds {
            get { return new List<string>(_inventoryItemById.Keys); }
        }

        /// <summary>
        /// The id is upper-cased on the passed object itself, so the caller's BundleInfo sees the
        /// change. Null or empty ids and ids already registered are logged and ignored, so the
        /// first registration of an id wins.
        /// </summary>
        public void RegisterBundle (BundleInfo bundleInfo)
        {
            // Always capitalize keys
            if (bundleInfo != null && bundleInfo.BundleId != null) {
                bundleInfo.BundleId = bundleInfo.BundleId.ToUpper ();
            }

            if (bundleInfo == null || string.IsNullOrEmpty (bundleInfo.BundleId)) {
                DebugLog.LogError ("Trying to register a bundle that's null: " + (bundleInfo != null ? bundleInfo.BundleId : string.Empty));
                return;
            }

            if (_bundleInfoById.ContainsKey (bundleInfo.BundleId)) {
                DebugLog.LogError ("Trying to register a bundle that's duplicate: " + bundleInfo.BundleId);
                return;
            }

            _bundleInfoById.Add (bundleInfo.BundleId, bundleInfo);
        }

        /// <summary>
        /// Upper-cases the id and adds an item with balance 0; empty ids and repeats are ignored
        /// without a log, so registering again never resets an existing balance.
        /// </summary>
        public void RegisterItem (string itemId)
        {
            // Always capitalize keys
            if (itemId != null) {
                itemId = itemId.ToUpper ();
            }

            if (string.IsNullOrEmpty (itemId)) {
                return;
            }

            if (_inventoryItemById.ContainsKey (itemId)) {
                return;
            }

            var item = new InventoryItem (itemId);
            _inventoryItemById.Add (item.ItemId, item);
        }
        /// <summary>
        /// Get all bundles of the given type.
        /// </summary>
        /// <returns>The bundles of that type.</returns>
        /// <param name="tag">Bundle type.</param>
        public List<BundleInfo> GetBundlesWithTag(BundleInfo.BundleType tag)
        {
            // Scans every registered bundle; the result is a new list, empty when none has the
            // type.
            List<BundleInfo> bundles = new List<BundleInfo>();
            foreach(BundleInfo bundle in _bundleInfoById.Values)
            {
                if(bundle.Type == tag)
                {
                    bundles.Add(bundle);
                }
            }

            return bundles;
        }

        /// <summary>
        /// Matches either an item id or a bundle id by exact, case-sensitive key; a null id makes
        /// Dictionary.ContainsKey throw.
        /// </summary>
        public bool ItemExists (string itemId) {
            return _inventoryItemById.ContainsKey (itemId) || _bundleInfoById.ContainsKey (itemId);
        }

        //Balances
        public int GetItemBalance (string itemId) {
            // An unknown id reads as 0 after GetItem logs an error, so a missing item looks the
            // same as an empty one.
            var item = GetItem (itemId);
            return item == null ? 0 : item.Balance;
        }

        public void SetItemBalance (string itemId, int balance) {
            // Unknown ids are ignored after the error log; there is no range check, so any value,
            // negative included, is stored.
            var item = GetItem (itemId);
            if (item == null) {
                return;
            }
            item.Balance = balance;
        }

        public void ModifyItemBalance (string itemId, int delta, bool incrementPendingTransactionCount) {
            // Adds delta with no lower bound, so callers check affordability first; a true flag
            // also counts one pending transaction on the item.
            var item = GetItem (itemId);
            if (item == null) {
                return;
            }

            item.Balance += delta;
            if (incrementPendingTransactionCount) {
                item.IncrementPendingTransactionCount ();
            }
        }

        public InventoryItem GetItem (string itemId) {
            if (!_inventoryItemById.ContainsKey (itemId)) {
                DebugLog.LogError ("Could not find item with id: " + itemId);
                return null;
            }

            return _inventoryItemById[itemId];
        }

        public BundleInfo GetBundleInfo(string bundleId)
        {
            if (!_bundleInfoById.ContainsKey(bundleId))
            {
                DebugLog.LogError("Could not find bundle with id: " + bundleId);
                return null;
            }

            return _bundleInfoById[bundleId];
        }

        public int GetHardCurrencyBalance () {
            return GetItemBalance (EvtaTix.Constants.Constants.HardCurrencyItemID);
        }

        public int GetSoftCurrencyBalance () {
            return GetItemBalance (EvtaTix.Constants.Constants.SoftCurrencyItemID);
        }

       
        /// <param name="bundleId"></param>
        /// <param name="hardCurrency">if > 0, apply the max "hard currency" equivalent of the bundle</param>
        public bool ApplyBundle(string bundleId, bool applyConsumables, int hardCurrency = 0)
        {
            // Always capitalize keys
            bundleId = bundleId.ToUpper();

            // The hardCurrency budget lets CanAfford accept shortfalls whose combined hard
            // currency equivalence fits within it; if they don't fit, no balance changes and false
            // is returned.
            if (!CanAffordBundle(bundleId, hardCurrency))
            {
                DebugLog.LogError("Trying to apply a bundle we can't afford - this should be checked beforehand: " + bundleId);
                return false;
            }
            
            BundleInfo bundle = GetBundleInfo(bundleId);

            // Costs are applied before rewards. Example with hardCurrency above 0: a cost of 100
            // on an item with balance 60 leaves a shortfall of 40, hard currency drops by
            // StoreManager's equivalence for 40 of that item, and itemCost becomes 60, so the item
            // ends at 0 instead of -40. With hardCurrency at 0 the full cost is subtracted.
            foreach (string key in bundle.CostMap.Keys)
            {
                // local variable that can be clipped if we don't have enough of the base item
                int itemCost = bundle.CostMap[key];

                //Use the max hard currency allowed to spend
                if (GetItemBalance(key) < itemCost && hardCurrency > 0)
                {
                    //Get the item the player wants but doesn't have
                    int addiitonalItemCost = bundle.CostMap[key] - GetItemBalance(key);

                    //Take hard currency for the missing items
                    int missingCurrency = SingletonGameObject<StoreManager>.Instance.GetHardCurrencyEquivalenceForItem(key, addiitonalItemCost);
                    // applyConsumables is passed as the pending-transaction switch, so when it is
                    // true this debit and every debit and credit below also count a pending
                    // transaction on their item.
                    ModifyItemBalance(EvtaTix.Constants.Constants.HardCurrencyItemID, -missingCurrency, applyConsumables);

                    //Reduce the total cost of the item, min is 0
                    itemCost -= addiitonalItemCost;
                }
                
                // Then simply subtract base item costs
                ModifyItemBalance(key, -itemCost, applyConsumables);
            }

            // Rewards come after all costs, so an item that is both paid and granted ends at
            // balance minus cost plus reward.
            foreach (string key in bundle.RewardMap.Keys)
            {
                ModifyItemBalance(key, bundle.RewardMap[key], applyConsumables);
            }
            
            // Listeners are notified once per application, after every balance change has been
            // made.
            Events.Instance.Raise(new PlayerInventoryUpdatedEvent());
            
            return true;
        }

        /// <summary>
        /// Applies the bundle without turning any shortfall into hard currency. CanAfford() runs
        /// with a budget of 0, so it passes only when no cost entry is short or every shortfall's
        /// hard currency equivalence is not above 0. Ids are used as stored in the bundle, with no
        /// upper-casing.
        /// </summary>
        public bool ApplyBundle(BundleInfo bundle, bool incrementPendingTransactionCount)
        {
            if (!bundle.CanAfford())
            {
                DebugLog.LogError("Trying to apply a bundle we can't afford - this should be checked beforehand");
                return false;
            }

            foreach (string key in bundle.CostMap.Keys)
            {
                ModifyItemBalance(key, -bundle.CostMap[key], incrementPendingTransactionCount);
            }

            foreach (string key in bundle.RewardMap.Keys)
            {
                ModifyItemBalance(key, bundle.RewardMap[key], incrementPendingTransactionCount);
            }
            
            Events.Instance.Raise(new PlayerInventoryUpdatedEvent());
            
            return true;
        }

        public bool CanAffordBundle(string bundleId, int maxHardCurrencyToSpend = 0)
        {
            // An unknown id returns false after GetBundleInfo logs it; the id is not upper-cased
            // here.
            var bundle = GetBundleInfo(bundleId);
            if (bundle == null)
            {
                return false;
            }

            return bundle.CanAfford(maxHardCurrencyToSpend);
        }

        public int GetMissingHardCurrencyCost(string bundleId)
        {
            // Sums, over every cost entry the player is short on, the shortfall times
            // StoreManager's exchange rate for that item. The running total is cast to int after
            // each item, so fractions drop item by item: two items each short by 3 at rate 0.5
            // give 1 after the first (1.5) and 2 after the second (2.5). The bundle must be
            // registered, and balances come from Instance, not from this object.
            int missingHardCurrency = 0;
            BundleInfo bundle = Instance.GetBundleInfo(bundleId);
            foreach (string itemId in bundle.CostMap.Keys)
            {
                int cost = bundle.CostMap[itemId];
                int balance = Instance.GetItemBalance(itemId);
                
                //determine if the player has enough of this item
                if (cost > balance)
                {
                    int costDifference = cost - balance;
                    //Get how much to convert into hard currency
                    float itemConversionRate = SingletonGameObject<StoreManager>.Instance.GetExchangeRateForItem(itemId);

                    float totalHardCurrency = itemConversionRate * costDifference;
                    // Capped, so an item with no rate (float.MaxValue) costs int.MaxValue instead
                    // of overflowing to a negative price.
                    missingHardCurrency = (int)System.Math.Min(missingHardCurrency + (double)totalHardCurrency, int.MaxValue);
                }
            }

            return missingHardCurrency;
        }


        public int PendingTransationCount (string itemId) {
            // Unknown ids log an error and read as 0 pending transactions.
            if (!_inventoryItemById.ContainsKey (itemId)) {
                DebugLog.LogError ("Could not find item with id: " + itemId);
                return 0;
            }
            return _inventoryItemById[itemId].PendingTransactionCount;
        }

        public void IncrementPendingTransactionCount (string itemId) {
            // Unknown ids are logged and ignored here and in the decrement below.
            if (!_inventoryItemById.ContainsKey (itemId)) {
                DebugLog.LogError ("Could not find item with id: " + itemId);
                return;
            }
            
            _inventoryItemById[itemId].IncrementPendingTransactionCount ();
        }


        public void DecrementPendingTransationCount (string itemId) {
            if (!_inventoryItemById.ContainsKey (itemId)) {
                DebugLog.LogError ("Could not find item with id: " + itemId);
                return;
            }

            _inventoryItemById[itemId].DecrementPendingTransactionCount ();
        }

        #endregion

    }

	/// <summary>
	/// A priced offer: maps from item id to amount for what it costs and what it grants, a
	/// BundleType, and a GrantsUnlimitedLivesMillis value.
	/// </summary>
	public class BundleInfo
	{
        public enum BundleType
        {
            Default,        //Default to unassigned bundle types
            HardCurrency,   //Bundles buying HardCurrency
            SoftCurrency,   //Bundles buying SoftCurrency (used to get the exchange rate)
            IAP             //Bundles that contain IAPs
        }

        public BundleInfo(string id, BundleType type, Dictionary<string, int> costMap, Dictionary<string, int> rewardMap, long grantsUnlimitedLivesMillis = 0)
		{		
			BundleId = id;

            // Null maps become empty ones, so CostMap and RewardMap are never null after
            // construction; non-null maps are kept as the same objects, so later changes by the
            // caller show through.
            if (costMap != null)
            {
                CostMap = costMap;
            } else
            {
                CostMap = new Dictionary<string, int>();
            }


            this.RewardMap = rewardMap ?? new Dictionary<string, int>();

            Type = type;
            GrantsUnlimitedLivesMillis = grantsUnlimitedLivesMillis;			
		}

        /// <summary>
        /// A storefront listing as a bundle: its debit is the cost, its credit the reward, and one
        /// sold through the app store is an IAP bundle.
        /// </summary>
        public BundleInfo(TorneVik.Common.StoreListingSkuDto listing)
            : this(listing.Name, listing.IapSku != null ? BundleType.IAP : BundleType.Default, AdjustmentMap(listing.Debit), AdjustmentMap(listing.Credit))
        {
        }

        /// <summary>
        /// Folds the line items into one quantity per commodity key, adding repeats: lines of 5 and
        /// 3 for the same key give 8. Null adjustments or a null list give an empty map, and
        /// TryGetValue leaves quantity at 0 for a key not yet seen.
        /// </summary>
        private static Dictionary<string, int> AdjustmentMap(TorneVik.Common.InventoryAdjustmentDto adjustments)
        {
            var map = new Dictionary<string, int>();
            if (adjustments != null && adjustments.Adjustments != null)
            {
                foreach (TorneVik.Common.LineItemAdjustmentDto line in adjustments.Adjustments)
                {
                    int quantity;
                    map.TryGetValue(line.CommodityKey, out quantity);
                    map[line.CommodityKey] = quantity + line.Quantity;
                }
            }
            return map;
        }
		// Bundle type
        public BundleType Type
        {
            get;
            set;
        }

		// The bundle id
		public string BundleId
		{
			get;
			set;
		}

		public Dictionary<string, int> CostMap
		{
			get;
			private set;
		}

        public Dictionary<string, int> RewardMap
        {
            get;
            private set;
        }

		public long GrantsUnlimitedLivesMillis
		{
			get;
			private set;
		}

        //Compare if you can afford this bundle
        //If maxHardCurrency to spend is >0 that means we can spend up to X hard currency on existing purchaseables
        // This value is used to estimate meeting the price if the player doesnt have the required amount eg - 100 hardCurrency is equivalent to hardcurrency_1 - 50 hardCurrency + 50 item_1
        public bool CanAfford(int maxHardCurrencyToSpend = 0)
        {
            // Each shortfall's hard currency equivalence is taken from one shared budget, so all
            // shortfalls together must fit: with a budget of 100 and shortfalls worth 30 and 80,
            // the budget goes to 70 and then to -10, and false is returned. Balances are read from
            // GameStoreData.Instance.
            foreach (KeyValuePair<string, int> costEntry in CostMap)
            {
                if (GameStoreData.Instance.GetItemBalance(costEntry.Key) < costEntry.Value)
                {
                    var difference = costEntry.Value - GameStoreData.Instance.GetItemBalance(costEntry.Key);
                    maxHardCurrencyToSpend -= SingletonGameObject<StoreManager>.Instance.GetHardCurrencyEquivalenceForItem(costEntry.Key, difference);
                    if (maxHardCurrencyToSpend < 0)
                         return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two bundles are equal when their ids match by ordinal, case-sensitive comparison; any
        /// other object falls back to the base reference comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is BundleInfo)
                return (obj as BundleInfo).BundleId.Equals(BundleId);

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Builds a one-line description; the entries of each map are appended one after
            // another with no separator, and the unlimited-lives part appears only when the value
            // is positive.
            string result = "Bundle: " + this.BundleId;
			
			if (this.CostMap != null)
            {
                result += " - Cost: ";
				foreach (KeyValuePair<string, int> item in this.CostMap)
				{
			        result += item.Value + " " + item.Key;
				}
			}
			
			if (this.CostMap != null)
			{
                result += " - Reward: ";
				foreach (KeyValuePair<string, int> item in this.RewardMap)
				{
			        result += item.Value + " " + item.Key;
				}
			}
			
			if (this.GrantsUnlimitedLivesMillis > 0)
			{
                result += " - UnlimitedLives: " + this.GrantsUnlimitedLivesMillis;
			}
        
            return result;
        }
	}
}
