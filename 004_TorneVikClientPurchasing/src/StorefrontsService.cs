/*
 * Keeps the client's storefront catalogue and per-listing purchase counts, fetching the catalogue
 * from the server with retries and a disk-cached fallback. Construction starts Run, which loads
 * saved purchase counts, hooks purchase-credited events and starts purchasing initialization with
 * product ids. It then waits for UpdateVariables before the first listing fetch and refetches
 * hourly. Update passes take turns on the _isUpdatingStoreListings flag, rebuild the lookup
 * dictionaries, and raise OnStorefrontsChanged when the stored version differs from the last one
 * announced. GetSkusForStorefront applies purchase limits by swapping listings for fallbacks, and
 * OverrideListingsForStorefront stops all later server updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TorneVik.Client.Services;
using TorneVik.Common;
using System.IO;

namespace TorneVik.Client.Purchasing
{
    public class StorefrontsService
    {
        /// <summary>
        /// Raised after an override, after each credited purchase, and when an update attempt finds
        /// the stored store version differs from the last announced one.
        /// </summary>
        public event Action OnStorefrontsChanged;

        public bool IsUpdatingStoreListings { get { return _isUpdatingStoreListings; } }

        #region Private vars
        private static readonly ILogger Logger = LogManager.Instance.GetLogger();

        /// <summary>
        /// Set by UpdateVariables; Run waits on it before starting the first listing fetch.
        /// </summary>
        private bool _areVariablesReady;
        /// <summary>
        /// Once true, each later UpdateVariables call starts a listing refresh at once.
        /// </summary>
        private bool _hasLoaded;
        private readonly MonoBehaviour _coroutineRunner;
        /// <summary>
        /// Replaced wholesale by the dictionary from each server or cached load, so mapping lookups
        /// reflect only the latest store.
        /// </summary>
        private Dictionary<string, StoreFrontMappingDto> _storefrontMappingsByName =
            new Dictionary<string, StoreFrontMappingDto>();
        private readonly Dictionary<string, List<StoreListingSkuDto>> _listingsByStorefront =
            new Dictionary<string, List<StoreListingSkuDto>>();
        /// <summary>
        /// This and _listingsByProductId are only added to or overwritten per key, never cleared
        /// between loads, so a listing dropped from the store stays retrievable.
        /// </summary>
        private readonly Dictionary<string, StoreListingSkuDto> _listingsByName =
            new Dictionary<string, StoreListingSkuDto>();
        private readonly Dictionary<string, StoreListingSkuDto> _listingsByProductId =
            new Dictionary<string, StoreListingSkuDto>();

        private const string CachedStorefrontData = "CachedStorefronts-v3.dat";
        private const string CachedStoreVersionPrefsKey = "CachedStoreVersion-v3";
        private string PurchaseStateFilename => Path.Combine(IOUtility.PersistentDataPath, "PStates-v1.dat");
        private PurchaseState _purchaseState = new PurchaseState();

        /// <summary>
        /// Once set, it suppresses further fetch error logs for the rest of this instance's life;
        /// nothing resets it.
        /// </summary>
        private bool _hasLoggedError;
        private string _storefrontMappingName;
        private string _scheduledStoreFronts;
        private bool _isUpdatingStoreListings;
        /// <summary>
        /// Set by OverrideListingsForStorefront; from then on every UpdateStoreListings pass
        /// returns immediately.
        /// </summary>
        private bool _areListingsOverridden;

        /// <summary>
        /// Caps the fallback passes in GetSkusForStorefront, so fallback listings that lead back to
        /// each other cannot loop forever.
        /// </summary>
        private const int RecursionDepthLimit = 10;

        /// <summary>
        /// Shared across update passes and doubled on each failure up to 60 seconds; success does
        /// not reset it, so a later failure waits from the last delay reached.
        /// </summary>
        private float _storefrontsRetryPeriod = 1.0f;
        /// <summary>
        /// Starts null, so the first update attempt always announces a change.
        /// </summary>
        private string _announcedVersion;

        #endregion

        #region Accessors

        /// <summary>
        /// Empties the local counts and yields until the async save of the emptied state finishes;
        /// the next store fetch may refill them from server counts.
        /// </summary>
        public IEnumerator PurgePurchaseCounts()
        {
            _purchaseState.StoreListingsPurchasedCounts.Clear();
            bool isClearing = true;
            LocalStorage.SaveObjectAsync(PurchaseStateFilename, _purchaseState, () => { isClearing = false; });

            yield return new WaitWhile(() => isClearing);
        }

        public int GetNumPurchased(string name)
        {
            int amount = 0;
            // A name with no recorded purchases leaves amount at 0.
            _purchaseState?.StoreListingsPurchasedCounts.TryGetValue(name, out amount);
            return amount;
        }

        public IEnumerable<KeyValuePair<string, int>> AllPurchaseCounts => _purchaseState?.StoreListingsPurchasedCounts;

        #endregion

        internal StorefrontsService(MonoBehaviour coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
            // Run starts here, so loading of saved purchase counts begins as soon as the service
            // is built.
            _coroutineRunner.StartCoroutine(Run());
        }

        public void UpdateVariables(string storefrontMappingName, string scheduledStorefronts)
        {
            _storefrontMappingName = storefrontMappingName;
            _scheduledStoreFronts = scheduledStorefronts;
            // The first call only marks the variables ready and lets Run start the first fetch;
            // later calls refresh at once with the new values.
            if (_hasLoaded)
            {
                _coroutineRunner.StartCoroutine(UpdateStoreListings());
            }

            _areVariablesReady = _hasLoaded = true;
        }

        /// <summary>
        /// Begins an asynchronous plan to synchronize the latest pricing/versioning data from the server
        /// </summary>
        public void UpdateStoreListingsAsync()
        {
            // Does nothing after an override; otherwise the pass waits behind any update already
            // running.
            _coroutineRunner.StartCoroutine(UpdateStoreListings());
        }

        public StoreListingSkuDto GetListing(string name)
        {
            _listingsByName.TryGetValue(name, out StoreListingSkuDto listing);
            return listing;
        }

        public StoreListingSkuDto GetListingByProductId(string id)
        {
            _listingsByProductId.TryGetValue(id, out StoreListingSkuDto listing);
            return listing;
        }

        public StoreFrontMappingDto GetStorefrontMapping(string storefront)
        {
            _storefrontMappingsByName.TryGetValue(storefront, out StoreFrontMappingDto map);
            return map;
        }

        public IEnumerable<StoreListingSkuDto> AllListings => _listingsByName.Values;

        /// <summary>
        /// Works on the stored list itself, not a copy, so its swaps and removals last until the
        /// next store load rebuilds the lists. Example: listing A has a limit of 1, has been bought
        /// once, and falls back to B with no limit; pass one replaces A with B, pass two finds
        /// nothing and the loop ends. If A's fallback were null, A would be removed instead.
        /// </summary>
        public IEnumerable<StoreListingSkuDto> GetSkusForStorefront(string storefront)
        {
            if (!_listingsByStorefront.TryGetValue(storefront, out var retVal)) return Enumerable.Empty<StoreListingSkuDto>();

            int recursionDepth = 0;
            bool needsRecursion = true;

            while (needsRecursion)
            {
                var replacements = new Dictionary<StoreListingSkuDto, StoreListingSkuDto>();

                foreach (var listing in retVal)
                {
                    // Check for purchase limits
                    if (listing.PurchaseLimitPerCustomer != null)
                    {
                        var numPurchased = _purchaseState.GetNumPurchased(listing.Name);
                        if (numPurchased >= listing.PurchaseLimitPerCustomer)
                        {
                            replacements[listing] = listing.FallbackListing;
                            continue;
                        }

                        // A limited listing whose credit adjustments name a commodity already in
                        // the inventory is also swapped for its fallback, whatever its purchase
                        // count.
                        var inventory = CommonServiceFactory.GetService<InventoryService>().Inventory;
                        if (inventory != null)
                        {
                            var items = inventory.ToDictionary();
                            if (listing.Credit.Adjustments != null)
                            {
                                foreach (var adj in listing.Credit.Adjustments)
                                {
                                    if (items.ContainsKey(adj.CommodityKey))
                                    {
                                        replacements[listing] = listing.FallbackListing;
                                    }
                                }
                            }
                        }
                    }
                }

                // Changes are gathered first and applied here, because altering retVal inside the
                // foreach would throw.
                foreach (var replacement in replacements)
                {
                    if (replacement.Value == null) // Delete
                    {
                        retVal.Remove(replacement.Key);
                    }

                    else // Replace
                    {
                        // IndexOf finds the first matching entry, so only that occurrence is
                        // replaced.
                        retVal[retVal.IndexOf(replacement.Key)] = replacement.Value;
                    }
                }

                // Another pass is needed because the substituted fallbacks may carry purchase
                // limits of their own.
                needsRecursion = replacements.Count > 0;

                // Need to check this in case the store is malformed
                if (++recursionDepth == RecursionDepthLimit)
                {
                    Logger.Warn($"Storefront {storefront} has fallback depths exceeding limit of {RecursionDepthLimit} - giving up and settling for this depth");
                    break;
                }
            }

            return retVal.AsEnumerable();
        }

        public void OverrideListingsForStorefront(string storefront, List<StoreListingSkuDto> listings)
        {
            // Writes a fresh random version to PlayerPrefs, and the flag below stops every later
            // server update for this instance.
            CurrentStoreVersion = Guid.NewGuid().ToString("N");
            _areListingsOverridden = true;
            _listingsByStorefront[storefront] = listings;
            OnStorefrontsChanged?.Invoke();
        }

        private IEnumerator Run()
        {
            // Load purchase counts existing on disk if they are there
            LocalStorage.GetObjectAsync<PurchaseState>(PurchaseStateFilename, (state) =>
            {
                if (state != null)
                {
                    _purchaseState = state;
                }
            });

            // Each credited purchase bumps the local count, saves it without waiting, notifies
            // listeners and starts a refetch, whose server counts replace the local ones.
            DomainEvents.RegisterDomainEventHandler<PurchaseCreditedEvent>((evt) =>
            {
                _purchaseState.IncrementListingPurchased(evt.StoreSkuId);
                LocalStorage.SaveObjectAsync(PurchaseStateFilename, _purchaseState, () => { });
                OnStorefrontsChanged?.Invoke();
                _coroutineRunner.StartCoroutine(UpdateStoreListings());
            });

            _coroutineRunner.StartCoroutine(InitializePurchasing());

            // Blocks until UpdateVariables has been called at least once.
            yield return new WaitUntil(() => _areVariablesReady);

            _coroutineRunner.StartCoroutine(UpdateStoreListings());

            // Wakes every 10 seconds and refetches once 60 minutes of wall-clock time have passed
            // since the last automatic refresh.
            var lastAutoUpdate = DateTime.Now;
            var waiter = new WaitForSeconds(10f);

            while (true)
            {
                yield return waiter;

                if (DateTime.Now.Subtract(lastAutoUpdate).TotalMinutes >= 60)
                {
                    lastAutoUpdate = DateTime.Now;
                    _coroutineRunner.StartCoroutine(UpdateStoreListings());
                }
            }
        }

        private IEnumerator InitializePurchasing()
        {
            // Retries the product-id request until a non-empty list arrives, then hands the ids to
            // InAppPurchaseService. Delays run 0.5, 1, 2, 4, 8, then 10 seconds for every later
            // retry.
            var retryWaitPeriod = 0.5f;
            var isInitialized = false;

            while (!isInitialized)
            {
                var isRequesting = true;
                NetworkService.QueueNetworkRequest(
                    CommonServiceFactory.GetService<NetworkRequestFactory>().GetTorneVikProductsIds("none",
                    (response) =>
                    {
                        if (response == null)
                        {
                            Logger.Warn("Storefronts: Got null response for product id's, will retry...");
                        }
                        else if (response.Error != null)
                        {
                            Logger.Warn($"Storefronts: Error getting product id's, will retry: {response.Error}");
                        }
                        else if (response.Data == null)
                        {
                            Logger.Error("Storefronts: Got null data for product id's, will retry...");
                        }
                        else if (response.Data.ProductIds == null)
                        {
                            Logger.Error("Storefronts: Got null product id's, will retry...");
                        }
                        else if (response.Data.ProductIds.Count == 0)
                        {
                            Logger.Error("Storefronts: Got 0 product id's, will retry...");
                        }
                        else
                        {
                            CommonServiceFactory.GetService<InAppPurchaseService>().Initialize(response.Data.ProductIds);
                            isInitialized = true;
                        }

                        // Cleared on every outcome so the WaitWhile below ends whether or not
                        // initialization succeeded.
                        isRequesting = false;
                    }));

                yield return new WaitWhile(() => isRequesting);

                if (!isInitialized)
                {
                    yield return new WaitForSeconds(retryWaitPeriod);
                    retryWaitPeriod *= 2;
                    if (retryWaitPeriod > 10f)
                    {
                        retryWaitPeriod = 10f;
                    }
                }
            }
        }

        #region Private methods

        private static string CachedStorefrontsFilename
            => Path.Combine(IOUtility.PersistentDataPath, CachedStorefrontData);

        private static string CurrentStoreVersion
        {
            // Kept in PlayerPrefs so it survives restarts; reads as "none" when no version has
            // been saved.
            get => PlayerPrefs.GetString(CachedStoreVersionPrefsKey, "none");
            set => PlayerPrefs.SetString(CachedStoreVersionPrefsKey, value);
        }

        /// <summary>
        /// Starts the coroutine that retrieves the latest store listings for the classic storefront(s) and updates local data
        /// </summary>
        private IEnumerator UpdateStoreListings()
        {
            if (_areListingsOverridden)
                yield break;

            // Waits a frame at a time, so only one pass fetches and rebuilds listings at once.
            while (_isUpdatingStoreListings)
            {
                yield return null;
            }

            _isUpdatingStoreListings = true;

            // The finally releases the flag whether the pass completes or throws.
            try
            {
                // Set up the request
                var sfVars = new StoreListRequest();
                if (!string.IsNullOrEmpty(_storefrontMappingName))
                {
                    sfVars.StoreFrontMappingOverrides = new List<string>(new[] { _storefrontMappingName });
                }
                if (!string.IsNullOrEmpty(_scheduledStoreFronts))
                {
                    sfVars.TargetedScheduledStoreFronts = new List<string>(new[] { _scheduledStoreFronts });
                }


                // Keep trying to get and parse the storefront mappings until we succeed
                var cachedStoreVersion = CurrentStoreVersion;
                var success = false;

                while (!success)
                {
                    // Get the info
                    var isRequesting = true;
                    NetworkService.QueueNetworkRequest(
                       CommonServiceFactory.GetService<NetworkRequestFactory>().GetStore(cachedStoreVersion, sfVars, (storeResponse) =>
                       {
                           // Cleared first so the wait below can end; the cached-load branch sets
                           // it again to keep waiting for the disk read.
                           isRequesting = false;

                           if (storeResponse == null)
                           {
                               Debug.LogWarning("Null response for stores data, will retry...");
                           }
                           else if (storeResponse.Error != null)
                           {
                               if (!_hasLoggedError)
                               {
                                   Debug.LogError("Error getting stores data, will retry: " + storeResponse.Error);
                                   _hasLoggedError = true;
                               }
                           }
                           else if (storeResponse.Data == null)
                           {
                               if (!_hasLoggedError)
                               {
                                   Debug.LogError("Error getting stores data - null data, will retry...");
                                   _hasLoggedError = true;
                               }

                           }
                           else if (storeResponse.Data.Store == null)
                           {
                               if (!_hasLoggedError)
                               {
                                   Debug.LogError("Null Stores in response for stores data, will retry...");
                                   _hasLoggedError = true;
                               }
                           }

                           if (storeResponse?.Data != null && storeResponse.Error == null &&
                               storeResponse.Data.Store != null)
                           {
                               if (storeResponse.Data.PurchaseCounts != null
                                   && storeResponse.Data.PurchaseCounts.UserStoreListingPurchaseCounts != null)
                               {
                                   // Server purchase counts replace the local ones wholesale.
                                   _purchaseState.StoreListingsPurchasedCounts =
                                       storeResponse.Data.PurchaseCounts.UserStoreListingPurchaseCounts;
                               }

                               // With storefronts present, they are applied, their version saved
                               // and the store cached on disk. Without them the disk cache is used
                               // instead; if that is missing, the saved version is deleted and the
                               // next attempt sends "none".
                               if (storeResponse.Data.Store.StoreFronts != null)
                               {
                                   UpdateStoreListings(storeResponse.Data.Store.StoreFronts);
                                   CurrentStoreVersion = storeResponse.Data.Store.Version;
                                   LocalStorage.SaveObjectAsync(CachedStorefrontsFilename, storeResponse.Data.Store, null);
                                   success = true;
                               }
                               else
                               {
                                   isRequesting = true;
                                   LocalStorage.GetObjectAsync<StoreDto>(CachedStorefrontsFilename, (cachedStorefronts) =>
                                   {
                                       isRequesting = false;
                                       if (cachedStorefronts != null)
                                       {
                                           UpdateStoreListings(cachedStorefronts.StoreFronts);
                                           success = true;
                                       }
                                       else
                                       {
                                           Debug.LogWarning($"Failed to load cached store data from [{CachedStorefrontsFilename}] - will request new data...");
                                           PlayerPrefs.DeleteKey(CachedStoreVersionPrefsKey);
                                           cachedStoreVersion = "none";
                                       }
                                   });
                               }
                           }
                           else
                           {
                               Debug.LogWarning($"Failed to get store data - will request again...");
                               PlayerPrefs.DeleteKey(CachedStoreVersionPrefsKey);
                               cachedStoreVersion = "none";
                           }
                       }));

                    // Waits for the network callback, or for the cache read it may start.
                    yield return new WaitWhile(() => isRequesting);

                    if (!success)
                    {
                        Debug.LogWarning("Failed to download storefronts, will retry...");
                        yield return new WaitForSeconds(_storefrontsRetryPeriod);

                        // Exponential retry period, with a max of 60 seconds
                        _storefrontsRetryPeriod = Mathf.Clamp(_storefrontsRetryPeriod * 2, 1f, 60f);
                    }

                    // Checked after every attempt, failed or not, so each new version is announced
                    // once.
                    if (_announcedVersion != CurrentStoreVersion)
                    {
                        OnStorefrontsChanged?.Invoke();
                        _announcedVersion = CurrentStoreVersion;
                    }
                }

            }
            finally
            {
                _isUpdatingStoreListings = false;
            }
        }

        /// <summary>
        /// Rebuilds the per-storefront lists and passes every listing to InAppPurchaseService. A
        /// storefront with null listings gets no entry, so GetSkusForStorefront returns nothing for
        /// it. Lookups by name use the wrapper's Name, while the stored value is its inner
        /// StoreListing.
        /// </summary>
        private void UpdateStoreListings(Dictionary<string, StoreFrontMappingDto> storefronts)
        {
            _storefrontMappingsByName = storefronts;
            _listingsByStorefront.Clear();
            var allSkus = new List<StoreListingSkuDto>();
            foreach (var name in storefronts.Keys)
            {
                var sf = storefronts[name];
                if (sf.StoreFront.Listings != null)
                {
                    _listingsByStorefront[name] = new List<StoreListingSkuDto>(sf.StoreFront.Listings.Count);
                    foreach (var l in sf.StoreFront.Listings)
                    {
                        _listingsByStorefront[name].Add(l.StoreListing);
                        _listingsByName[l.Name] = l.StoreListing;
                        if (l.StoreListing.IapSku != null)
                        {
                            _listingsByProductId[l.StoreListing.IapSku] = l.StoreListing;
                        }
                    }

                    allSkus.AddRange(_listingsByStorefront[name]);
                }
            }

            CommonServiceFactory.GetService<InAppPurchaseService>().SetStoreListings(allSkus);
        }
        #endregion
    }
}
