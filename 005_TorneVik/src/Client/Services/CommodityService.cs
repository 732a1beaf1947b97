/*
 * Keeps a client-side commodity manifest keyed by commodity key, loaded lazily from the disk cache
 * and refreshed from the server by version. CommodityService holds one manifest per DTO type. Its
 * getter reads the cached dictionary on first use. UpdateCommodities sends the cached version to
 * the server, and when the reply carries a different version or nothing is loaded, it replaces the
 * manifest and writes both the entries and the version back to the cache. Each service registers
 * itself on construction so CommodityServiceRegistry.ShutDownAll can drop every in-memory
 * manifest, after which the next read reloads from disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorneVik.Common;
using ProtoBuf;

namespace TorneVik.Client.Services
{
    [ProtoContract]
    public class CommodityManifest<T> where T : CommodityDto
    {
        [ProtoMember(1)]
        public Dictionary<string, T> AllCommodities { get; set; }

        public CommodityManifest()
        {
        }

        public CommodityManifest(Dictionary<string, T> commodities)
        {
            AllCommodities = commodities;
        }

        public CommodityManifest(CommodityManifestResponse<T> response)
        {
            // Copies the response entries into a new dictionary, so later changes to the
            // response's dictionary don't alter this manifest.
            AllCommodities = new Dictionary<string, T>(response.AllCommodities);
        }

        public string GetCategoryKey(string commodityKey)
        {
            return GetCommodity(commodityKey) == null 
                ? null 
                : GetCommodity(commodityKey).CategoryKey;
        }

        public T GetCommodity(string commodityKey)
        {
            // A missing key or an unset dictionary both give null rather than an exception.
            T result = null;
            if (AllCommodities != null)
            {
                AllCommodities.TryGetValue(commodityKey, out result);
            }

            return result;
        }

        public int Count
        {
            get { return AllCommodities == null ? 0 : AllCommodities.Count; }
        }

        public IEnumerable<T> GetCommoditiesByCategory(string categoryKey)
        {
            return AllCommodities.Values.Where(c => c.CategoryKey == categoryKey);
        }
    }

    public class CommodityService<T> where T : CommodityDto
    {
        private static readonly ILogger Logger = LogManager.Instance.GetLogger();

        private CommodityManifest<T> _manifest;

        public CommodityService()
        {
            // Registration keeps this instance reachable from the registry until ShutDownAll
            // clears it.
            CommodityServiceRegistry.Register(this);
        }

        internal void ShutDown()
        {
            // Only drops the in-memory copy; the disk cache is left, so the next CommodityManifest
            // read reloads it.
            _manifest = null;
        }

        public CommodityManifest<T> CommodityManifest
        {
            get
            {
                if (_manifest == null)
                {
                    // Stays null when nothing is cached, so callers must handle a null manifest
                    // until an update succeeds.
                    var commodityManifest = DiskBasedCache.Get<Dictionary<string, T>>(CacheKeys.CommodityManifestKey);
                    if (commodityManifest != null)
                    {
                        _manifest = new CommodityManifest<T>(commodityManifest);
                    }
                }

                return _manifest;
            }
            private set
            {
                // Every assignment writes the entries through to the disk cache; the version is
                // stored separately by UpdateCommodities.
                _manifest = value;
                //Cache the new manifest
                DiskBasedCache.Set(CacheKeys.CommodityManifestKey, _manifest.AllCommodities);
            }
        }

        /// 
        /// Checks with the server for updated commodity data.
        /// 
        public NetworkRequest UpdateCommodities(Action<Error> onComplete, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            var cachedVersion = DiskBasedCache.Get<ResponseVersion>(CacheKeys.CommodityManifestVersionKey)?.Value;

            var request = CommonServiceFactory.GetService<NetworkRequestFactory>().CommodityManifest<T>(cachedVersion, response =>
            {
                if (response != null &&
                    response.IsSuccess &&
                    response.Data != null)
                {
                    // Also replaces when nothing is loaded, so a lost cache is refilled even if
                    // the server reports the same version.
                    if (response.Data.Version != cachedVersion || CommodityManifest == null)
                    {
                        Logger.Debug("Commodity manifest version difference or existing was null, so setting");
                        CommodityManifest = new CommodityManifest<T>(response);
                        DiskBasedCache.Set(CacheKeys.CommodityManifestVersionKey, new ResponseVersion(response.Data.Version));
                    }
                }

                // A null response completes with a null error, the same as a success.
                onComplete?.Invoke(response?.Error);
            }, priority);

            NetworkService.QueueNetworkRequest(request);
            return request;
        }
    }

    internal static class CommodityServiceRegistry
    {
        private static readonly HashSet<object> _commodityServices = new HashSet<object>();

        internal static void Register(object instance)
        {
            _commodityServices.Add(instance);
        }

        internal static void ShutDownAll()
        {
            // Run this via reflection to avoid brining
            // the generic back into scope
            var shutDownArgs = new object[0];
            foreach (var service in _commodityServices)
            {
                // Each service is a closed generic type, so the internal ShutDown is looked up on
                // its runtime type.
                service.GetType()
                       .GetMethod("ShutDown", BindingFlags.Instance | BindingFlags.NonPublic)
                       .Invoke(service, shutDownArgs);
            }

            _commodityServices.Clear();
        }
    }
}
