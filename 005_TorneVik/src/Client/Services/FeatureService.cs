/*
 * Decides which named features are on for this client from two sources. The first is a rollout set
 * of names from the server manifest, seeded from the disk cache at construction and replaced by
 * RefreshFeatures. The second is a map from feature name to the minimum ClientVersion, filled by
 * SetFeatureVersions. HasFeature requires the name to pass CanClientSupportFeature, be in the
 * rollout and meet any version entry. Rollout and device version changes raise
 * FeaturesUpdatedEvent or VersionUpdatedEvent through DomainEvents; SetFeatureVersions raises
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public class FeaturesUpdatedEvent : IDomainEvent
    {
    }
    public class VersionUpdatedEvent : IDomainEvent
    {
    }
    public class FeatureService : Singleton<FeatureService>
    {
        private readonly Dictionary<string, ClientVersion> _features;
        private readonly NetworkRequestFactory _networkRequestFactory;
        private readonly HashSet<string> _featureRollout;
        public FeatureService()
        {
            _features = new Dictionary<string, ClientVersion>();

            _networkRequestFactory = CommonServiceFactory.GetService<NetworkRequestFactory>();

            // Seeding from the cache lets HasFeature use the last known manifest before the first
            // refresh; with no cached entry every check is false until then.
            _featureRollout = DiskBasedCache.Get<FeatureManifestResponse>(CacheKeys.FeatureManifestResponseKey)?.Manifest ?? new HashSet<string>();
            // The default accepts every name, leaving rollout and version to decide.
            CanClientSupportFeature = featureName => true;
        }

        public System.Func<string, bool> CanClientSupportFeature { get; set; }

        public Dictionary<string, bool> FeatureStatus
        {
            get
            {
                // Names only in the rollout are reported true without the version or support
                // checks. Names with a version entry are then overwritten with HasFeature, so
                // entries that are not rolled out come out false.
                var result = new Dictionary<string, bool>();
                foreach (var s in _featureRollout)
                {
                    result[s] = true;
                }
                foreach (var feature in _features)
                {
                    result[feature.Key] = HasFeature(feature.Key);
                }
                return result;
            }
        }

        public void SetFeatureVersions(Dictionary<string, ClientVersion> featureVersions)
        {
            foreach (var kvp in featureVersions)
            {
                // Merges: existing entries are overwritten and others are kept.
                _features[kvp.Key] = kvp.Value;
            }
        }

        public bool HasFeature(string feature)
        {
            // Example: a rolled-out feature whose entry needs a version above DeviceInfo's
            // ClientVersion gives false, while the same feature with no entry gives true.
            return
                CanClientSupportFeature(feature) &&
                _featureRollout.Contains(feature) &&
                (!_features.ContainsKey(feature) ||
                 (_features.ContainsKey(feature) && _features[feature] <= DeviceInfo.Instance.ClientVersion));
        }

        private bool _hasRefreshed;
        public bool HasRefreshed
        {
            get { return _hasRefreshed; } 
        }

        public void RefreshFeatures()
        {
            NetworkService.QueueNetworkRequest(_networkRequestFactory.RefreshFeatures(response =>
            {
                if (response != null && response.IsSuccess)
                {
                    // The full response is cached, the type the constructor reads back at start.
                    DiskBasedCache.Set(CacheKeys.FeatureManifestResponseKey, response.Data);

                    // Count > 0 is false when Data or Manifest is null, so a missing manifest is
                    // treated like an empty one.
                    if (response.Data?.Manifest?.Count > 0)
                    {
                        if (!response.Data.Manifest.SetEquals(_featureRollout))
                        {
                            // Contents are replaced in place, because HasFeature and FeatureStatus
                            // read this readonly set.
                            _featureRollout.Clear();
                            foreach (var r in response.Data.Manifest)
                            {
                                _featureRollout.Add(r);
                            }
                            DomainEvents.Raise(new FeaturesUpdatedEvent());
                        }
                    }
                    else if (_featureRollout.Count > 0)
                    {
                        _featureRollout.Clear();
                        // The response cached just above is removed again, so the next start
                        // begins with an empty rollout.
                        DiskBasedCache.Remove(CacheKeys.FeatureManifestResponseKey);
                        DomainEvents.Raise(new FeaturesUpdatedEvent());
                    }
                    // Set only after a successful response; a failure leaves the rollout, the
                    // cache and this flag unchanged.
                    _hasRefreshed = true;
                }
            }));            
        }

        public bool IsValidVersion(string version)
        {
            return _features.Values.Any(x => x.VersionString == version);
        }

        public IEnumerable<string> Versions()
        {
            return _features.Values.Select(x => x.VersionString);
        }
        
        public void SetVersion(string version)
        {
            // Only version strings present in the feature map are accepted, and an unchanged
            // version raises nothing.
            if (IsValidVersion(version) && DeviceInfo.Instance.Version != version)
            {
                DeviceInfo.Instance.Version = version;
                DomainEvents.Raise(new VersionUpdatedEvent());
            }
        }
        
        public void SetFeature(string feature)
        {
            if (IsValidFeature(feature))
            {
                // Only names known from SetFeatureVersions can be added. The cache is untouched,
                // so a later refresh with a differing manifest replaces this addition.
                _featureRollout.Add(feature);
                DomainEvents.Raise(new VersionUpdatedEvent());
            }
        }

        private bool IsValidFeature(string feature)
        {
            return _features.Keys.Any(x => x == feature);
        }
    }
}
