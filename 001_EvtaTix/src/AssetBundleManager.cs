using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using TorneVik.Common;
using TorneVik.Client.Services;

public class AssetBundleManager : SingletonGameObject<AssetBundleManager>, IAssetBundleManager
{
    private DownloadableContentService _dlcManager;
    private bool _isVerbose;

    // A mapping of asset keys to loaded asset/bundle. Should always be 1 bundle per N objects.
    private Dictionary<int, LoadedAsset> _loadedAssets = new Dictionary<int, LoadedAsset>();

    // Reference counts for loaded asset bundles. We keep one reference alive per object we load out of it.
    // When it drops to zero, we can prune our tracking structures and unload the asset bundle.
    private Dictionary<AssetBundle, int> _referenceCounts = new Dictionary<AssetBundle, int>();

    // Keep track of Unity object => loaded asset containing it, for releases.
    private Dictionary<UnityEngine.Object, int> _loadedKeys = new Dictionary<UnityEngine.Object, int>();

    // Guard against concurrent loads of the same bundles.
    private HashSet<string> _loadingBundleNames = new HashSet<string>();

    // Bundles liner to memory
    private Dictionary<string, AssetBundle> _loadedAssetBundles = new Dictionary<string, AssetBundle>();

    // event for when asset is to be removed
    public Action<UnityEngine.Object> OnDestroying { get; set; }

    private void Awake()
    {
        // Verbose logging is on only when the stored value is exactly 1; it is read once at Awake.
        _isVerbose = PlayerPrefs.GetInt("AssetBundleManager.IsVerbose", 0) == 1;
    }

    public void Start()
    {
        CommonServiceFactory.Register<AssetBundleManager>(this);
        CommonServiceFactory.Register<IAssetBundleManager>(this);
    }



    /// <summary>
    /// Load an asset bundle resource by name and exactingly type. Pass null for assetName to preload the bundle (e.g. for audio and textures). Handler returns '<c>null</c>' if 
    /// loading fails.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="assetName"></param>
    /// <param name="bundleName"></param>
    /// <param name="handler"></param>
    public void LoadAsset<T>(string bundleName, string assetName, Action<T> handler, AssetBundleLoadStrategy loadStrategy = AssetBundleLoadStrategy.LoadAllAssets) where T : UnityEngine.Object
    {
        // Only bundleName is checked; a null assetName is the preload case.
        if (bundleName == null)
        {
            Debug.LogWarning("Null assetbundle name, won't load");
            return;
        }
        StartCoroutine(LoadAssetCor(bundleName, assetName, handler, loadStrategy));
    }

    //_DEBUG ONLY
    public void SimulateLoadAsset(string bundleName, string assetName, Action<GameObject> handler)
    {
        if (bundleName == null)
        {
            Debug.LogWarning("Null assetbundle name, won't load");
            return;
        }
        StartCoroutine(SimulateLoadAssetCor(bundleName, assetName, handler));
    }

    /// <summary>
    /// Release an asset bundle loaded and returned to you on your behalf via LoadAsset. Passing the object, not the key.
    /// </summary>
    /// <param name="loadedObject"></param>
    public void ReleaseLoadedAsset(UnityEngine.Object loadedObject)
    {
        RemoveRef(loadedObject);
    }

    private int GetKey(string bundleName, string assetName)
    {
        // Keys are string hash codes, so two different bundle:asset pairs can collide and share an
        // entry. A null asset name concatenates as empty, e.g. "ui:" for bundle "ui".
        return (bundleName + ":" + assetName).GetHashCode();
    }

    //_DEBUG ONLY
    private IEnumerator SimulateLoadAssetCor(string assetBundleName, string assetName, Action<GameObject> handler)
    {
        GameObject preloaded = null;

        handler(preloaded);

        yield break;
    }
    /// <summary>
    /// Coroutine behind LoadAsset. The handler is called exactly once on each path that reaches the
    /// content check, with null on any failure.
    /// </summary>
    private IEnumerator LoadAssetCor<T>(string bundleName, string assetName, Action<T> handler, AssetBundleLoadStrategy strategy) where T : UnityEngine.Object
    {
        if (_isVerbose)
        {
            Debug.Log("Asset Bundles: Loading asset " + assetName + " from bundle " + bundleName);
        }

        // No asset bundle operation runs concurrently with another, given our Unity version.
        while (_loadingBundleNames.Contains(bundleName))
        {
            yield return null;
        }

        // We will allow Unity to allocate all the bundles's components while we keep count of the bundle 
        // itself. When the bundle's references are reduced to zero, we unload the bundle but leave its 
        // components in memory. When those components are reduced to zero, the system will unload them.
        //
        // This means that to load the bundle, we need a marker for the bundle and for each asset.
        //  
        // To mark the bundle, we use a reference count in memory until we don't need it any more. Then we unload the bundle and full asset. 
        // If there are no remaining references to the static asset references (such as Font asset pointing to Sprite), these will also be 
        // Unloaded via Unity internals, with no need for us to do something with self-managed references. 
        // We will need to null *any* references to the bundle itself that we have. Then it is unloaded.

        // We set this other bit to ensure we don't destroy one bundle while loading it in another coroutine,
        // without introducing serialization.
        _loadingBundleNames.Add(bundleName);

        try
        {
            if (_dlcManager == null)
            {
                _dlcManager = CommonServiceFactory.GetService<DownloadableContentService>();
            }

            // Waits with no timeout: if the content service never reports ready, the coroutine
            // never finishes and the bundle name stays in the loading set, blocking every later
            // load of the same bundle.
            yield return new WaitUntil(() =>
            {
                return _dlcManager.IsContentReady;
            });

            int key = GetKey(bundleName, assetName);

            LoadedAsset existing = null;
            // A cache hit adds one bundle reference per successful call, matched by one
            // ReleaseLoadedAsset call.
            if (_loadedAssets.TryGetValue(key, out existing))
            {
                // return previously-loaded asset.

                if (assetName == null)
                {
                    // reference bundle, null for self-managed asset (e.g. audio).
                    AddRef(existing.Bundle);
                    handler(null);
                }
                else
                {
                    // This will cause crashes if we try to reuse with a different type
                    T assetAsT = existing.Object as T;
                    // A cached asset of the wrong type adds no reference, so the caller has
                    // nothing to release.
                    if (assetAsT == null)
                    {
                        Debug.LogError("Asset Bundles: Attempt to load an asset as type " + typeof(T) + " but it has already been loaded as a " + existing.Object.GetType() + "!");
                        handler(null);
                    }
                    else
                    {
                        AddRef(existing.Bundle);
                        handler(assetAsT);
                    }
                }
            }
            else
            {
                // Go through the asset manager to load the bundle as an asset. 
                // This is required for bundles in the cache or on Akamai.
                ContentItem manifestItem = _dlcManager.GetContentManifestItem(bundleName);

                if (manifestItem != null)
                {
                    string filename = null;

                    // Load the bundle from disk or our memory
                    if (manifestItem != null)
                    {
                        _dlcManager.GetContentFilename(manifestItem, "AssetBundle", (foundFilename) =>
                        {
                            filename = foundFilename;

                        });

                        // No asset bundle operation can run concurrently with another, given our Unity version.
                        yield return new WaitUntil(() =>
                        {
                            // Polls the captured local written by the callback; if the callback
                            // never supplies a non-null filename, this wait never ends.
                            return filename != null;
                        });
                    }

                    // Load the bundle object itself.
                    AssetBundle assetBundle = null;

                    // A bundle loaded for one asset name is reused for later names, so a bundle is
                    // opened from file at most once while it stays in this cache.
                    if (!_loadedAssetBundles.TryGetValue(bundleName, out assetBundle))
                    {
                        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(filename);
                        yield return request;

                        assetBundle = request.assetBundle;

                        // A failed load stores null here, so later requests for the same bundle
                        // find the cached null, skip the file load and fail again.
                        _loadedAssetBundles[bundleName] = request.assetBundle;
                    }

                    // Ensure we could load it. It's not normal for this to fail if it was in our manifest.
                    if (assetBundle == null)
                    {
                        Debug.LogError("Asset Bundles: Failed to load asset bundle from file " + filename);
                        handler(null);
                    }
                    else
                    {
                        float startConfigTime = Time.unscaledTime;

                        if (_isVerbose)
                        {
                            Debug.Log("Asset Bundles: Loading all assets from " + filename + " for bundleName " + bundleName + " assetName " + assetName + "; strategy: " + strategy);
                        }

                        AssetBundleRequest subRequest = null;

                        if (strategy == AssetBundleLoadStrategy.LoadSingleAsset)
                        {
                            subRequest = assetBundle.LoadAssetAsync(assetName);
                        }
                        else if (strategy == AssetBundleLoadStrategy.LoadWithSubAssets)
                        {
                            subRequest = assetBundle.LoadAssetWithSubAssetsAsync(assetName);
                        }
                        else
                        {
                            subRequest = assetBundle.LoadAllAssetsAsync();
                        }


                        yield return subRequest;

                        // Register all assets we loaded for re-use.
                        bool found = false;
                        T result = null;

                        // A preload registers a null object under the bundle:null key so later
                        // preloads hit the cache and just add a reference.
                        if (assetName == null)
                        {
                            // We're preloading the bundle. Register it up front so that scripts can reference it as asset name null.
                            int nullKey = GetKey(bundleName, null);
                            _loadedAssets[nullKey] = new LoadedAsset { Object = null, Bundle = assetBundle };
                        }

                        // Every asset the request returned is registered under its own bundle:name
                        // key, so later requests for any of them are served from the dictionary
                        // without touching the bundle.
                        foreach (UnityEngine.Object asset in subRequest.allAssets)
                        {
                            int newKey = GetKey(bundleName, asset.name);

                            // overwrite; we just did the load.
                            _loadedAssets[newKey] = new LoadedAsset { Object = asset, Bundle = assetBundle };
                            _loadedKeys[asset] = newKey;

                            // Name comparison is exact and case-sensitive; with assetName null no
                            // asset matches, which the preload branch relies on.
                            if (asset.name == assetName)
                            {
                                found = true;
                                result = asset as T; // record this separately for return.
                            }
                        }

                        // Fulfill the requested request.
                        if (assetName == null)
                        {
                            // If loading the bundle itself, we can have an empty bundle. The key is registered above.
                            AddRef(assetBundle);
                            handler(null);
                        }
                        else if (!found)
                        {
                            Debug.LogError("Asset Bundles: Failed to find an asset named " + assetName + " within the requested asset bundle");

                            // Failed to find it - unload bundle immediately if nothing used it.
                            if (!_referenceCounts.ContainsKey(assetBundle))
                            {
                                _loadedAssetBundles.Remove(assetBundle.name);
                                // Entries just registered in _loadedAssets and _loadedKeys are pruned
                                // before the bundle unloads with all loaded objects.
                                PruneBundleEntries(assetBundle);
                                assetBundle.Unload(unloadAllLoadedObjects: true);
                            }

                            handler(null);
                        }
                        else if (result == null)
                        {
                            Debug.LogError("Asset Bundles: Loaded asset named '" + assetName + "' is not of the type requested. Asset names in bundles must be unique to those being requested and must be of the same type.");

                            // Failed to find it - unload bundle immediately if nothing used it.
                            if (!_referenceCounts.ContainsKey(assetBundle))
                            {
                                _loadedAssetBundles.Remove(assetBundle.name);
                                PruneBundleEntries(assetBundle);
                                assetBundle.Unload(unloadAllLoadedObjects: true);
                            }

                            handler(null);
                        }
                        else
                        {
                            // One reference per successful load; the count only reaches zero
                            // through ReleaseLoadedAsset.
                            AddRef(assetBundle);
                            handler(result);

                            if (_isVerbose)
                            {
                                Debug.LogFormat("Asset Bundles: Took {0:n1} seconds to load all assets from " + filename + " for bundleName " + bundleName + " assetName " + assetName, Time.unscaledTime - startConfigTime);
                            }
                        }
                    }
                }
                else
                {
                    // unknown asset bundle requested
                    handler(null);
                }
            }

        }
        finally
        {
            _loadingBundleNames.Remove(bundleName);
        }
    }

    private void AddRef(AssetBundle bundle)
    {
        if (_referenceCounts.ContainsKey(bundle))
        {
            _referenceCounts[bundle]++;
        }
        else
        {
            _referenceCounts[bundle] = 1;
        }

        if (_isVerbose)
        {
            Debug.Log("Asset Bundles: References to " + bundle.name + " increased to " + _referenceCounts[bundle]);
        }
    }

    private void PruneBundleEntries(AssetBundle bundle)
    {
        List<int> keys = new List<int>();
        foreach (KeyValuePair<int, LoadedAsset> pair in _loadedAssets)
        {
            if (pair.Value.Bundle == bundle)
            {
                keys.Add(pair.Key);
            }
        }
        foreach (int k in keys)
        {
            _loadedAssets.Remove(k);
        }

        List<UnityEngine.Object> objects = new List<UnityEngine.Object>();
        foreach (KeyValuePair<UnityEngine.Object, int> pair in _loadedKeys)
        {
            if (keys.Contains(pair.Value))
            {
                objects.Add(pair.Key);
            }
        }
        foreach (UnityEngine.Object o in objects)
        {
            _loadedKeys.Remove(o);
        }
    }

    private void RemoveRef(UnityEngine.Object loadedObject)
    {
        if (loadedObject != null)
        {
            int key = 0;

            // Objects never returned by LoadAsset, and null handles from preloads, have no key and
            // are ignored; a preload reference therefore can't be released through this method.
            if (_loadedKeys.TryGetValue(loadedObject, out key))
            {
                LoadedAsset loadedAsset = null;

                if (_loadedAssets.TryGetValue(key, out loadedAsset))
                {
                    // Indexes directly, so a bundle with an entry in _loadedKeys must always have
                    // a count; each successful handler call adds exactly one reference.
                    int currentRefCount = _referenceCounts[loadedAsset.Bundle];

                    // A count of one means this release is the last, so the bundle is unloaded
                    // instead of being decremented to zero.
                    if (currentRefCount == 1)
                    {
                        if (_isVerbose)
                        {
                            Debug.Log("Asset Bundles: Last reference to " + loadedAsset.Bundle.name + " released - unloading bundle!");
                        }

                        // transition to zero
                        _referenceCounts.Remove(loadedAsset.Bundle);
                        // This object's key and asset entry are pruned, along with entries for
                        // other assets from the same bundle in both dictionaries.
                        _loadedKeys.Remove(loadedObject);
                        _loadedAssets.Remove(key);
                        PruneBundleEntries(loadedAsset.Bundle);

                        if (OnDestroying != null)
                        {
                            // Listeners are told before the bundle is unloaded, while the object
                            // still exists.
                            OnDestroying(loadedObject);
                        }

                        // unload bundle; this can release memory we're Unloading now
                        AssetBundle temp = loadedAsset.Bundle;
                        // Clears the entry's bundle reference before unloading; other LoadedAsset
                        // entries sharing the bundle keep theirs.
                        loadedAsset.Bundle = null; // don't keep a reference that breaks AssetBundle.UnloadUnusedAssets
                        
                        _loadedAssetBundles.Remove(temp.name);

                        // Destroys every object loaded from the bundle, including ones other
                        // callers may still hold.
                        temp.Unload(unloadAllLoadedObjects: true);
                    }
                    else
                    {
                        // deref
                        _referenceCounts[loadedAsset.Bundle] = currentRefCount - 1;

                        if (_isVerbose)
                        {
                            Debug.Log("Asset Bundles: References to " + loadedAsset.Bundle.name + " reduced to " + _referenceCounts[loadedAsset.Bundle]);
                        }
                    }
                }
            }
        }
    }
}

internal class LoadedAsset
{
    internal UnityEngine.Object Object { get; set; }
    internal AssetBundle Bundle { get; set; }
}
