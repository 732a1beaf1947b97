/*
 * Fetches store economy data through three requests (bundles, exchange rates and inventory tags)
 * and parses each response into private staging collections. Each successful handler marks its
 * condition on a completion tracker. When the tracker reports all conditions met, the staged
 * items, tags and bundles are registered with GameStoreData and the display inventory, and
 * StoreDataUpdatedEvent is raised. A fetch starts through FetchRemoteData, or through
 * UpdateEconomyChecksum when a previously seen checksum changes. Exchange rates and in-app USD
 * prices are kept here for lookups. Hard-currency bundles are staged separately, kept across
 * fetches, and added at each completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvtaTix.Constants;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UnityEngine;

namespace EvtaTix.Store
{
    /// <summary>
    /// Singleton responsible for fetching and parsing store data from the relevant TransactionManagers and exposing it as
    /// the appropriate data types to the client.
    /// </summary>
    public class StoreManager : SingletonGameObject<StoreManager>
    {
        private static readonly bool VerboseLog = false;

        /// <summary>
        /// Checksum for Unity-side data. This value will be set on logging in (through some TransactionResults), at which
        /// point Unity-side data will be fetched. Additional checksum retrievals throughout the session will only refresh
        /// data if there is a conflict between the locally-stored value and the returned value.
        /// </summary>
        public long DataChecksum { get; private set; }

        /// <summary>
        /// Null until the first successful exchange-rate response, and each response replaces it
        /// whole. Lookups treat a null map and a missing key the same way.
        /// </summary>
        private Dictionary<string, float> _exchangeRateByItemId;
        /// <summary>
        /// Keyed by the platform product id built from each lowercased input key. It stays null
        /// until SetInAppProductUSDMapping runs.
        /// </summary>
        private Dictionary<string, int> _hardCurrencyUSDMap;
        /// <summary>
        /// Created here and not reset by Init, so staged hard-currency bundles survive later
        /// fetches until ClearHardCurrencyBundles empties the list.
        /// </summary>
        private List<BundleInfo> _hardCurrencyBundlesToRegister = new List<BundleInfo>();

        /// <summary>
        /// Each successful response handler marks its own condition, and the tracker calls
        /// OnAllRequestsCompleted. A failed response never marks its condition, so that fetch
        /// registers nothing.
        /// </summary>
        private CompletionTracker<RequestType> _bundleRequestCompletionTracker;
        private Dictionary<InventoryItem.Tag, List<string>> _inventoryItemsByTagToRegister;
        /// <summary>
        /// Item ids gathered from inventory tags and from bundle costs and rewards. The same id can
        /// appear more than once.
        /// </summary>
        private List<string> _itemsToRegister;
        private List<BundleInfo> _bundlesToRegister;

        private void Awake() {
            // Zero means no checksum has been seen yet, which lets UpdateEconomyChecksum skip a
            // refetch on the first value.
            DataChecksum = 0;
        }

        /// <summary>
        /// Called at the start of every fetch, so staging and the tracker begin empty for each one.
        /// </summary>
        private void Init() {
            _bundleRequestCompletionTracker = new CompletionTracker<RequestType>(OnAllRequestsCompleted);
            _itemsToRegister = new List<string>();
            _inventoryItemsByTagToRegister = new Dictionary<InventoryItem.Tag, List<string>>();
            _bundlesToRegister = new List<BundleInfo>();
        }

        /// <summary>
        /// An unchanged value returns early. A change from zero only records the value: 0 to 123
        /// just stores 123, while 123 to 456 refetches and then stores 456. The fetch is started
        /// before DataChecksum is updated.
        /// </summary>
        public void UpdateEconomyChecksum(long checksum) {
            if (checksum == DataChecksum) {
                return;
            }

            DebugLog.LogWarning("Economy checksum has changed from: " + DataChecksum + " to: " + checksum);
            if (DataChecksum != 0) {
                FetchRemoteData();
            }

            DataChecksum = checksum;
        }

        /// <summary>
        /// The three requests are issued one after another, and their responses may arrive in any
        /// order. Each failure logs and raises TransactionErrorEvent instead of marking its
        /// condition.
        /// </summary>
        public void FetchRemoteData() {
            Init();
            GameDataTransactionManager.Instance.FetchAllBundles(result => {
                if (!result.Successful) {
                    DebugLog.LogError("Failed to fetch all bundles: " + result.Data);
                    Events.Instance.Raise(new TransactionErrorEvent("FetchRemoteData"));
                    return;
                }

                ParseAllBundles(result.Data);
                _bundleRequestCompletionTracker.MarkConditionComplete(RequestType.Bundles);
            });

            GameDataTransactionManager.Instance.FetchExchangeRates(OnExchangeRatesTransactionFinished);

            GameDataTransactionManager.Instance.FetchItemsByTag(OnInventoryTagResponse);
        }

        private void OnInventoryTagResponse(TransactionResult result) {
            if (!result.Successful) {
                var errorMessage = "Error fetching Inventory tag: " + result.StatusCode + " - " + result.Data;
                DebugLog.LogError(errorMessage);
                Events.Instance.Raise(new TransactionErrorEvent(errorMessage));
                return;
            }

            // The JSON maps each item id to an array of tag names. Each id is staged for
            // registration even if none of its tags parse.
            Dictionary<string, string[]> allInventoryTags =
                JsonConvert.DeserializeObject<Dictionary<string, string[]>>(result.Data);
            foreach (var itemSet in allInventoryTags) {
                _itemsToRegister.Add(itemSet.Key);
                foreach (var itemTagString in itemSet.Value) {
                    try {
                        // Enum.Parse is case-sensitive and throws for names not in
                        // InventoryItem.Tag. The catch logs and skips only that tag, and the
                        // item's other tags are kept.
                        var tag = (InventoryItem.Tag) Enum.Parse(typeof(InventoryItem.Tag), itemTagString);
                        if (!_inventoryItemsByTagToRegister.ContainsKey(tag)) {
                            _inventoryItemsByTagToRegister[tag] = new List<string>();
                        }

                        _inventoryItemsByTagToRegister[tag].Add(itemSet.Key);
                    } catch (Exception e) {
                        DebugLog.LogWarning("Failed to parse inventory tag: " + e.Message);
                    }
                }
            }

            _bundleRequestCompletionTracker.MarkConditionComplete(RequestType.InventoryTags);
            Events.Instance.Raise(new InventoryTagsLoadedEvent());
        }

        public int GetHardCurrencyEquivalenceForItem(string itemId, int quantity) {
            // Example: a rate of 2.5 and a quantity of 3 give 7.5, which rounds up to 8. With no
            // rate, float.MaxValue times the quantity reaches the cap, so int.MaxValue is returned
            // rather than passing that value to CeilToInt.
            var cost = GetExchangeRateForItem(itemId) * quantity;
            return cost >= int.MaxValue ? int.MaxValue : Mathf.CeilToInt(cost);
        }

        public float GetExchangeRateForItem(string itemId) {
            if (_exchangeRateByItemId == null || !_exchangeRateByItemId.ContainsKey(itemId)) {
                // Cheat via hard-coding to exchange-rate 1 this item price to hard currency,
                // so that it shows correctly on store first load if local hard-currency bundle
                // comes before fetching the exchange rates
                if (itemId == Constants.Constants.HardCurrencyItemID) {
                    return 1;
                }

                // No exchange rate for item, allow no purchases to be made with this currency
                return float.MaxValue;
            }

            return _exchangeRateByItemId[itemId];
        }

        private void OnExchangeRatesTransactionFinished(TransactionResult result) {
            if (!result.Successful) {
                var errorMessage = "Error fetching exchange rates. Status: " + result.StatusCode + " - Message: " +
                                   result.Data;
                DebugLog.LogError(errorMessage);
                Events.Instance.Raise(new TransactionErrorEvent(errorMessage));
                return;
            }

            // Rates are parsed before the condition is marked, so they are in place when
            // OnAllRequestsCompleted runs.
            ParseExchangeRates(result.Data);
            OnRequestSucceeded(RequestType.ExchangeRates);
        }

        /// <summary>
        /// Each call replaces the whole map. Keys are lowercased before platform conversion, and
        /// two keys that yield the same product id leave the later value.
        /// </summary>
        public void SetInAppProductUSDMapping(Dictionary<string, int> map) {
            _hardCurrencyUSDMap = new Dictionary<string, int>();
            foreach (var pair in map) {
                var productId = InAppPurchaseManager.GetProductIdForCurrentPlatform(pair.Key.ToLower());
                _hardCurrencyUSDMap[productId] = pair.Value;
            }
        }

        public int GetUSDCostForProduct(string productId) {
            if (string.IsNullOrEmpty(productId)) {
                DebugLog.LogError("Cannot call GetUSDCostForProduct with an empty string!");
                // A return of 0 stands for both an empty id and an unmapped product.
                return 0;
            }

            // The lookup id is lowercased, so map keys are found only if they are lowercase.
            productId = productId.ToLower();
            if (_hardCurrencyUSDMap == null || !_hardCurrencyUSDMap.ContainsKey(productId)) {
                DebugLog.LogError("Could not map " + productId + " to a USD hard currency value");
                return 0;
            }

            return _hardCurrencyUSDMap[productId];
        }

        public void ClearHardCurrencyBundles() {
            _hardCurrencyBundlesToRegister.Clear();
        }

        public void RegisterHardCurrencyBundle(string bundleId) {
            // Every occurrence of the prefix and every quote is removed, and the rest must parse
            // as an integer. Example: the prefix followed by 500 becomes a cost-free bundle
            // rewarding 500 hard currency, keeping the untrimmed id. Ids with a non-integer
            // remainder are ignored without a log.
            var trimmedId = bundleId.Replace(Constants.Constants.HardCurrencyPackPrefix, string.Empty);
            trimmedId = trimmedId.Replace("\"", string.Empty);

            var hardCurrencyAmount = 0;
            if (int.TryParse(trimmedId, out hardCurrencyAmount)) {
                var rewardDictionary = new Dictionary<string, int>();
                rewardDictionary.Add(Constants.Constants.HardCurrencyItemID, hardCurrencyAmount);
                var bundleInfo = new BundleInfo(bundleId, BundleInfo.BundleType.HardCurrency, null, rewardDictionary, 0);

                // Duplicate detection goes through BundleInfo's Equals. Staged bundles are
                // registered only when a full fetch completes.
                if (!_hardCurrencyBundlesToRegister.Contains(bundleInfo)) {
                    _hardCurrencyBundlesToRegister.Add(bundleInfo);
                }
            }
        }

        /// <summary>
        /// The JSON has two levels: an outer grouping key, then bundle ids mapping to entries.
        /// </summary>
        private void ParseAllBundles(string inputJson) {
            var allBundles =
                JsonConvert
                    .DeserializeObject<Dictionary<string, Dictionary<string, BundleEntrySchema>>>(inputJson);
            foreach (var bundleTypeKvp in allBundles) {
                ParseGenericBundleList(bundleTypeKvp.Value, bundleTypeKvp.Key);
            }
        }

        private void ParseGenericBundleList(Dictionary<string, BundleEntrySchema> bundles, string bundleType) {
            foreach (var kvp in bundles) {
                var itemId = kvp.Key;
                var parsedBundle = kvp.Value;

                // Passing true stages every cost and reward item id for registration.
                _bundlesToRegister.Add(ParseBundleInfo(itemId, parsedBundle, true));
            }
        }

        /// <summary>
        /// Callers that keep the default of false get a plain conversion that leaves the staging
        /// lists untouched.
        /// </summary>
        public BundleInfo ParseBundleInfo(string itemId, BundleEntrySchema bundleEntry,
            bool registerUnknownItems = false) {
            // Used to register all items in inventory on log in
            var costDictionary = new Dictionary<string, int>();
            if (bundleEntry.cost != null) {
                foreach (var itemCostKvp in bundleEntry.cost) {
                    var costItemId = itemCostKvp.Key;
                    // Empty cost keys are dropped, and keys cannot repeat because the source is a
                    // dictionary.
                    if (string.IsNullOrEmpty(costItemId)) {
                        continue;
                    }

                    if (registerUnknownItems) {
                        _itemsToRegister.Add(costItemId);
                    }

                    costDictionary[costItemId] = itemCostKvp.Value;
                }
            }

            var rewardDictionary = new Dictionary<string, int>();
            if (bundleEntry.reward != null) {
                foreach (var itemRewardKvp in bundleEntry.reward) {
                    if (registerUnknownItems) {
                        _itemsToRegister.Add(itemRewardKvp.Key);
                    }

                    rewardDictionary.Add(itemRewardKvp.Key, itemRewardKvp.Value);
                }
            }

            var unlimitedLivesTime = 0L;

            if (bundleEntry.otherReward != null) {
                foreach (var otherRewardKvp in bundleEntry.otherReward) {
                    // Only the unlimited-lives key is read from otherReward, and other keys are
                    // ignored.
                    if (otherRewardKvp.Key == Constants.Constants.UnlimitedLivesItemId) {
                        unlimitedLivesTime = otherRewardKvp.Value;
                    }
                }
            }

            var bundleType = BundleInfo.BundleType.Default;
            // The IAP prefix is checked first, so an id containing both prefixes is IAP, and any
            // other id is Default. Contains matches the prefix anywhere in the id.
            if (itemId.Contains(Constants.Constants.IAPBundleNamePrefix)) {
                bundleType = BundleInfo.BundleType.IAP;
            } else if (itemId.Contains(Constants.Constants.SoftCurrencyPackPrefix)) {
                bundleType = BundleInfo.BundleType.SoftCurrency;
            }

            return new BundleInfo(itemId, bundleType, costDictionary, rewardDictionary, unlimitedLivesTime);
        }

        private void ParseExchangeRates(string inputJson) {
            _exchangeRateByItemId = new Dictionary<string, float>();
            // Values arrive as integers, and the conversion below divides by ten, so 25 becomes
            // 2.5. Entries with an empty key or a non-positive value are skipped, which leaves
            // those items to the fallback in GetExchangeRateForItem.
            var exchangeRateMap = JsonConvert.DeserializeObject<Dictionary<string, int>>(inputJson);
            foreach (var kvp in exchangeRateMap) {
                if (string.IsNullOrEmpty(kvp.Key) || kvp.Value <= 0) {
                    continue;
                }

                // The TransactionServer retrieves the session's starting exchange rate, in USD-cents, for non-hardcurrency items.
                // Below, we convert that value to be expressed in USD... if you hate magic numbers, you're welcome to convert definitions
                // into constants. 
                //----------------------------------------------------------------------------------------------
                // 10ths of a USD cent per hard-currency == hard-currency per USD cent  
                // The 10.0f factor in the division below thus accomplishes two things:
                //          hardcurrency per 100 USD cents == hard-currency per USD
                // ...and also converts from the integer to a float value.
                //----------------------------------------------------------------------------------------------
                _exchangeRateByItemId[kvp.Key] = kvp.Value / 10.0f;
            }
        }

        /// <summary>
        /// Deserialization target for one bundle entry. Newtonsoft maps JSON keys onto these public
        /// fields by name. Absent dictionaries stay null, and ParseBundleInfo checks each one.
        /// </summary>
        public class BundleEntrySchema {
            public long checksum;
            public Dictionary<string, int> cost;
            public Dictionary<string, int> reward;

            public Dictionary<string, int>
                otherReward; // Used to store bundle payouts that aren't items - i.e. unlimited lives
        }

        private enum RequestType {
            Bundles,
            ExchangeRates,
            InventoryTags
        }

        /// <summary>
        /// Only the exchange-rate path uses this helper; the other handlers mark the tracker
        /// directly.
        /// </summary>
        private void OnRequestSucceeded(RequestType requestType) {
            _bundleRequestCompletionTracker.MarkConditionComplete(requestType);
        }

        /// <summary>
        /// Reset runs first, so the registered data is exactly this fetch's staging plus the kept
        /// hard-currency bundles. Items and tags register before bundles, and the update event
        /// fires last.
        /// </summary>
        private void OnAllRequestsCompleted() {
            GameStoreData.Instance.Reset();
            foreach (var itemId in _itemsToRegister) {
                GameStoreData.Instance.RegisterItem(itemId);
            }

            foreach (var tagSet in _inventoryItemsByTagToRegister) {
                GameManager.Instance.DisplayInventoryManager.RegisterItemsWithTag(tagSet.Key, tagSet.Value);
            }

            foreach (var bundle in _bundlesToRegister) {
                GameStoreData.Instance.RegisterBundle(bundle);
            }

            foreach (var bundle in _hardCurrencyBundlesToRegister) {
                GameStoreData.Instance.RegisterBundle(bundle);
            }

            Events.Instance.Raise(new StoreDataUpdatedEvent());
        }

        public bool AllDataLoaded {
            // Read from the tracker that Init created most recently, so it reflects the latest
            // fetch.
            get { return _bundleRequestCompletionTracker.AllConditionsMet; }
        }
    }

    /// <summary>
    /// Raised by OnAllRequestsCompleted once all staged store data is registered.
    /// </summary>
    public class StoreDataUpdatedEvent : GameEvent { }
}
