/*
 * Registers asset bundles by URL and moves them through download, caching and loading into memory.
 * It keeps one DownloadedBundle per URL, and every method reads and changes that bundle's
 * CurrentState. AddNewBundle creates the bundle and asks the caching service whether it needs a
 * download. DownloadAssetBundle and the FIFO queue fetch bundles to disk, and LoadBundleIntoMemory
 * waits on any running download or load before loading from the cache. Progress is signalled
 * through events such as BundleStateChangedEvent and DownloadsCompletedEvent. Start must run
 * before the other members are used, because the dictionary and the queue are created there.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UnityEngine;

public class DownloadManager : SingletonGameObject<DownloadManager>, IVerboseLogger
{
    /// <summary>
    /// Chooses which DownloadedBundle subclass AddNewBundle creates; a value not matched there gets
    /// the base class.
    /// </summary>
    public enum AssetType
    {
        Scene,
        Character,
        UI,
        FTUE,
        GameMode
    };
    
    /// <summary>
    /// Keyed by bundle URL; each URL maps to one bundle object shared by all callers.
    /// </summary>
    private Dictionary<string, DownloadedBundle> _bundles;
    /// <summary>
    /// URLs waiting for DownloadNextBundleInQueue, oldest first; the same URL can be added more
    /// than once.
    /// </summary>
    private List<string> _queuedBundles;
    
    /// <summary>
    /// Held so that repeated disk-space errors do not open a second popup while this reference is
    /// non-null.
    /// </summary>
    private ErrorPopupController _errorPopup;

    void Start()
    {
        _bundles = new Dictionary<string, DownloadedBundle>();
        _queuedBundles = new List<string>();
        Events.Instance.AddListener<GameCachingErrorEvent>(OnGameCachingErrorEvent);
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<GameCachingErrorEvent>(OnGameCachingErrorEvent);
        base.OnDestroy();
    }
    
    public bool VerboseLog {
        get { return true; }
    }

    public void DebugInfoIfVerbose(string s)
    {
        if (VerboseLog)
        {
        }
    }

    public void AddNewBundle(string url, string contentName, AssetType assetType, int regionId=0)
    {
        DownloadedBundle bundle;
        DebugInfoIfVerbose("AddNewBundle " + url);
        // A URL that is already registered keeps its bundle, type and RegionId; only the manifest
        // check below runs again.
        if (_bundles.ContainsKey(url))
        {
            bundle = _bundles[url];
        }
        else
        {
            if (assetType == AssetType.Character)
            {
                bundle = new CharacterBundle(contentName);
            }
            else if (assetType == AssetType.Scene)
            {
                bundle = new MapSceneBundle(contentName);
            }
            else if (assetType == AssetType.UI)
            {
                bundle = new UIAssetBundle(contentName);
            } 
            else if (assetType == AssetType.FTUE)
            {
                bundle = new FTUEAssetBundle(contentName);
            }
            else if (assetType == AssetType.GameMode)
            {
                bundle = new GameModeAssetBundle(contentName);
            }
            else
            {
                bundle = new DownloadedBundle(contentName);
            }
            bundle.CurrentState = DownloadedBundle.State.Uninitialized;
            bundle.RegionId = regionId;
            _bundles.Add(url, bundle);
        }

        // Both outcomes raise SceneManifestDownloadedEvent; only the cached outcome also raises
        // BundleStateChangedEvent.
        GameManager.Instance.Caching.DownloadAssetBundleManifest(url, (bool needsDownload) =>
        {
            DebugInfoIfVerbose(needsDownload ? "Needs download: " + url : "Does not need download: " + url);
            if (needsDownload)
            {
                bundle.CurrentState = DownloadedBundle.State.NeedsDownload;
            }
            else
            {
                bundle.CurrentState = DownloadedBundle.State.Cached;
                Events.Instance.Raise(new BundleStateChangedEvent(bundle));
            }
            Events.Instance.Raise(new SceneManifestDownloadedEvent(bundle));
        });
    }
    
    public void AddExistingBundle(string url, DownloadedBundle bundle)
    {
        DebugInfoIfVerbose("AddExistingBundle " + url);
        // Replaces any bundle already registered under the URL instead of throwing.
        _bundles[url] = bundle;
    }

    public bool IsBundleCached(string url)
    {
        // Unregistered URLs count as not cached.
        if (!_bundles.ContainsKey(url))
        {
            return false;
        }

        return _bundles[url].IsAvailableLocally();
    }

    public bool IsBundleRegistered(string url)
    {
        return _bundles.ContainsKey(url);
    }

    public DownloadedBundle GetBundle(string url)
    {
        DownloadedBundle bundle = null;
        // Null for an unregistered URL.
        _bundles.TryGetValue(url, out bundle);
        return bundle;
    }

    public float GetDownloadProgress(string url)
    {
        return GameManager.Instance.Caching.GetDownloadProgress(url);
    }

    public void AddBundleToDownloadQueue(string bundleURL)
    {
        _queuedBundles.Add(bundleURL);
    }

    /// <summary>
    /// Works through the queue one bundle at a time. Each item is removed before its download
    /// starts, and the next call is made from the success or failure callback, so downloads started
    /// here never overlap. Failed items are logged and not requeued, and entries that are
    /// unregistered or not in NeedsDownload are skipped at once. When the queue is empty,
    /// DownloadsCompletedEvent is raised, including when nothing was queued.
    /// </summary>
    public void DownloadNextBundleInQueue()
    {
        if (_queuedBundles.Count > 0)
        {
            DebugInfoIfVerbose("Downloading next queued bundle");
            string bundleURL = _queuedBundles[0];
            var bundle = GetBundle(bundleURL);
            _queuedBundles.RemoveAt(0);
            if (bundle != null && bundle.CurrentState == DownloadedBundle.State.NeedsDownload)
            {
                DebugInfoIfVerbose("Starting next queued download: " + bundleURL);
                DownloadAssetBundle(bundleURL, () =>
                {
                    DebugInfoIfVerbose("Finished downloading bundle " + bundleURL);
                    DownloadNextBundleInQueue();
                }, () =>
                {
                    Debug.LogError("Asset Bundle failed to download... - " + bundleURL);
                    DownloadNextBundleInQueue();
                });
            }
            else
            {
                DebugInfoIfVerbose("Asset bundle is already cached -" + bundleURL);
                DownloadNextBundleInQueue();
            }

        } else
        {
            DebugInfoIfVerbose("All downloads completed");
            Events.Instance.Raise(new DownloadsCompletedEvent());
        }
    }
    
    public void LoadBundleIntoMemory(string url, System.Action<AssetBundle> onCompleted, System.Action onFailed)
    {
        StartCoroutine(LoadBundleIntoMemoryCoroutine(url, onCompleted, onFailed));
    }
    
    /// <summary>
    /// Checks run in this order: an unregistered URL ends without calling either callback;
    /// build-bundled content is marked InMemory and reports a null AssetBundle; a bundle already in
    /// memory is returned as is; anything not on disk and not downloading starts a download with no
    /// callbacks, which this coroutine then waits on.
    /// </summary>
    IEnumerator LoadBundleIntoMemoryCoroutine(string url, System.Action<AssetBundle> onCompleted, System.Action onFailed)
    {
        DownloadedBundle bundle = GetBundle(url);
        if (bundle == null)
        {
            DebugLog.LogError("Attempted to load unregistered bundle: " + url);
            yield break;
        }
        else if (bundle.BundledWithBuild)
        {
            bundle.CurrentState = DownloadedBundle.State.InMemory;
            onCompleted?.Invoke(null);
            yield break;
        } 
        else if (bundle.CurrentState == DownloadedBundle.State.InMemory)
        {
            onCompleted?.Invoke(bundle.AssetBundle);
            yield break;
        }
        else if (!bundle.IsAvailableLocally() && bundle.CurrentState != DownloadedBundle.State.Downloading)
        {
            DownloadAssetBundle(url, null, null);
        } 
        
        // Error is set only by a failed cache load, so a bundle whose earlier load failed is
        // refused here.
        if (bundle.CurrentState == DownloadedBundle.State.Error)
        {
            Debug.LogError("Bundle " + url + " had an error and cannot be loaded");
            onFailed?.Invoke();
            yield break;
        }
        
        // Wait for download to be completed before loading
        while (bundle.CurrentState == DownloadedBundle.State.Downloading)
        {
            yield return null;
        }
        
        // Set when another call has already moved the bundle to LoadingFromCache, so this call
        // reuses that load instead of starting a second one.
        bool simultaneousLoadCall = false;
        // Wait for a simultaneous load process to complete if there is one
        while (bundle.CurrentState == DownloadedBundle.State.LoadingFromCache)
        {
            simultaneousLoadCall = true;
            yield return null;
        }
        
        // Just to be safe, make sure bundle is available
        if (!bundle.IsAvailableLocally())
        {
            DebugLog.LogError("Attempted to load asset bundle into memory before it's ready: "
                              + url + " in state " + bundle.CurrentState);
            // Reached, for example, when the download started above fails: DownloadAssetBundle
            // sets NeedsDownload, which is not available locally.
            onFailed?.Invoke();
            yield break;
        }

        // We just waited for another simultaneous load to complete
        // so return it early.
        if (simultaneousLoadCall)
        {
            // After the other load ends, the state is InMemory on success or Error on failure, and
            // Error has already failed the check above.
            onCompleted?.Invoke(bundle.AssetBundle);
            yield break;
        }
        
        // Begin caching load process
        bundle.CurrentState = DownloadedBundle.State.LoadingFromCache;
        GameManager.Instance.Caching.LoadLatestAssetBundle(url, (AssetBundle assetBundle) =>
        {
            DebugInfoIfVerbose("Loaded asset bundle for " + url);
            // SetCachedBundle sets the state to Ready, so InMemory is set after it; a later
            // request then returns this bundle instead of loading it again.
            bundle.SetCachedBundle(assetBundle);
            bundle.CurrentState = DownloadedBundle.State.InMemory;
            onCompleted?.Invoke(assetBundle);
        }, () =>
        {
            DebugLog.LogError("Error loading asset bundle: " + url);
            // Error blocks later loads at the check above until something else resets the state.
            bundle.CurrentState = DownloadedBundle.State.Error;
            onFailed?.Invoke();
        });
    }
    
    /// <summary>
    /// Unloads a registered downloaded bundle from memory if it is
    /// loaded and can be unloaded.
    /// </summary>
    public void UnloadBundleFromMemory(string url)
    {
        DownloadedBundle bundle = GetBundle(url);
        // Build-bundled content and bundles not in memory are left untouched.
        if (bundle != null && !bundle.BundledWithBuild && bundle.AssetBundle != null)
        {
            bundle.Unload();
            // Returns the bundle to Cached, so the next LoadBundleIntoMemory loads it from the
            // cache again.
            bundle.CurrentState = DownloadedBundle.State.Cached;
        }
    }

    private void OnGameCachingErrorEvent(GameCachingErrorEvent ev)
    {
        // Only disk-space failures are handled; the popup's Retry restarts the application.
        if (ev.Type == GameCachingErrorEvent.ErrorType.FetchBundleFailedDiskSpace)
        {
            if (_errorPopup == null)
            {
                _errorPopup = SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>();
                _errorPopup.Init(ScriptLocalization.Get("DownloadError_DiskFull"),
                    ScriptLocalization.Get("Retry"), GameManager.Instance.RestartApplication);
            }
        }
    }
    public void DownloadAssetBundle(string url, System.Action onSuccess, System.Action onFailure)
    {
        DownloadedBundle bundle = GetBundle(url);
        // An unregistered URL only logs; neither callback is called.
        if (bundle == null)
        {
            DebugLog.LogError("Can't download unregistered bundle: " + url);
            return;
        } else if (bundle.IsAvailableLocally())
        {
            // A bundle that is already local succeeds synchronously, without a network call.
            onSuccess?.Invoke();
            return;
        }

        bundle.CurrentState = DownloadedBundle.State.Downloading;

        GameManager.Instance.Caching.DownloadLatestAssetBundle(url, () =>
        {
            bundle.CurrentState = DownloadedBundle.State.Cached;
            DebugInfoIfVerbose("Finished downloading " + url);
            Events.Instance.Raise(new BundleStateChangedEvent(bundle));
            onSuccess?.Invoke();
        }, () =>
        {
            // Failure returns the state to NeedsDownload, so the bundle can be queued or requested
            // again.
            bundle.CurrentState = DownloadedBundle.State.NeedsDownload;
            DebugLog.LogWarning("Failed downloading " + url);
            onFailure?.Invoke();
        });
    }

    public void AssertContentAvailableLocally(List<string> bundleUrls, string text, System.Action onSuccess, System.Action onCancelled)
    {
        DebugInfoIfVerbose("AssertContentAvailableLocally " + bundleUrls.Count);
        var needsDownloadUrls = new List<string>();
        // Unregistered URLs are logged and then ignored, so they never block onSuccess.
        foreach (var url in bundleUrls)
        {
            DownloadedBundle bundle = GetBundle(url);
            if (bundle == null)
            {
                DebugLog.LogError("Could not find bundle " + url);
            } else if (!bundle.IsAvailableLocally())
            {
                DebugInfoIfVerbose("AssertContentAvailableLocally needsDownloadUrls " + url);
                needsDownloadUrls.Add(url);
            }
        }

        // When everything is local, onSuccess runs synchronously and no popup opens.
        if (needsDownloadUrls.Count == 0)
        {
            DebugInfoIfVerbose("AssertContentAvailableLocally no downloads needed");
            onSuccess?.Invoke();
            return;
        }
        
        // The download popup takes over onSuccess and onCancelled. With no connectivity only an
        // error popup opens, and neither callback is called here.
        SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<BundleDownloadPopupController>()
                .Init(needsDownloadUrls, text, onSuccess, onCancelled);
        }, () =>
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>()
                .Init(ScriptLocalization.Get("Generic_Network_Error"), ScriptLocalization.Get("Okay"));
        });
    }
}
