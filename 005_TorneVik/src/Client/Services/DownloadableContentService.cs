/*
 * Downloads, unpacks and serves downloadable content packages described by a server manifest. On
 * construction a coroutine loads the last saved manifest from disk and waits for services to
 * initialize. It then retries the manifest request with growing delays until one succeeds, and
 * after that refreshes hourly. A manifest with a new version purges cached package directories
 * whose timestamp changed or that disappeared, then replaces the in-memory manifest. Lookups for
 * data or file names first check the frozen list, served from streaming assets. Otherwise they
 * deploy the package, downloading and unzipping it into the persistent content folder once while
 * concurrent requests for the same package wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using TorneVik.Common;
using UnityEngine;
using ZipFile = TorneVik.Ionic.Zip.ZipFile;

namespace TorneVik.Client.Services
{
    ///
    /// Manages downloadable content.
    ///
    public class DownloadableContentService
    {
        private static readonly ILogger Logger = LogManager.Instance.GetLogger();

        /// <summary>
        /// Runs every coroutine this service starts, including the endless refresh loop in
        /// Initialize.
        /// </summary>
        private readonly MonoBehaviour _coroutineRunner;
        /// <summary>
        /// Manifest entries keyed by item name; replaced wholesale whenever a manifest response is
        /// handled.
        /// </summary>
        private readonly Dictionary<string, ContentItem> _contentManifest = new Dictionary<string, ContentItem>();
        /// <summary>
        /// Item names whose deployment has started but not yet reported back; keeps the same
        /// package from being extracted twice at once.
        /// </summary>
        readonly HashSet<string> _pendingDeployments = new HashSet<string>();

        internal DownloadableContentService(MonoBehaviour coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;

            if (!Directory.Exists(CachedContentDataDirectory))
            {
                Directory.CreateDirectory(CachedContentDataDirectory);
            }

            // Starts the load, retry and hourly refresh sequence of Initialize.
            _coroutineRunner.StartOrRunCoroutine(Initialize());
        }

        /// <summary>
        /// Runs on every manifest response before it is checked, and may change it;
        /// ForceContentItemUpdateResponseFilter is installed here and clears itself after one run.
        /// </summary>
        public Action<GetContentResponse> ResponseFilter { private get; set; }

        /// <summary>
        /// Version of the manifest now in memory, sent with each request and compared with the
        /// reply.
        /// </summary>
        string _cachedContentManifestVersion;

        [SuppressMessage("ReSharper", "SpecifyACultureInStringConversionExplicitly")]
        public void UpdateContent(Action<bool> onComplete = null)
        {
            var formFactor = DeviceInfo.Instance.FormFactor;
            var fidelity = DeviceInfo.Instance.Fidelity;

            // An override replaces the cached version both in the request and in the comparison
            // below.
            var version = OverrideExistingManifestVersion ?? _cachedContentManifestVersion;
            var request = CommonServiceFactory.GetService<NetworkRequestFactory>().GetContentList(formFactor, fidelity, version, response =>
            {
                if (ResponseFilter != null)
                {
                    ResponseFilter(response);
                }

                if (response == null)
                {
                    Logger.Error("Null response for downloadable content manifest");
                }
                else if (response.Error != null)
                {
                    Logger.Error("Error refreshing downloadable content manifest: " + response.Error);
                }
                else if (response.Data == null)
                {
                    Logger.Error("Null response data for downloadable content manifest");
                }
                else
                {
                    // Only a changed version purges and reloads; an unchanged one still marks
                    // content ready and raises the ready event.
                    if (response.Data.Version != version)
                    {
                        PurgeCachedContentData(response.Data);
                        HandleGetContentResponse(response.Data);
                    }

                    _isContentReady = true;
                    DomainEvents.Raise(new DownloadableContentReadyEvent());
                }
                if (onComplete != null)
                {
                    // True exactly when the response reached the success branch above.
                    onComplete(response != null && response.Error == null && response.Data != null);
                }
            });
            NetworkService.QueueNetworkRequest(request);
        }
        string FrozenAssetPath
        {
            get { return Application.streamingAssetsPath; }
        }
        public void GetContentFilename(ContentItem manifestItem, string contentPath, Action<string> callback)
        {
            // Frozen items are answered straight from the streaming assets folder, without
            // deploying or checking that the file exists.
            if (manifestItem != null && manifestItem.Item != null && _frozenDLCItems.Contains(manifestItem.Item))
            {
                string path = Path.Combine(FrozenAssetPath, manifestItem.Item);
                path = Path.Combine (path,contentPath);
                callback.Invoke(path);
                return;
            }
            Deploy(manifestItem, isDeployed =>
            {
                if (!isDeployed)
                {
                    callback.Invoke(null);
                    return;
                }

                var filename = GetCachedContentDataFilename(manifestItem.Item, contentPath);

                // @2x logic - maintains support for our original sprite scaling approach
                if (!File.Exists(filename))
                {
                    var at2x = filename.Replace(".png", "@2x.png").Replace(".jpg", "@2x.jpg");

                    if (File.Exists(at2x))
                    {
                        filename = at2x;
                    }
                }
                
                // A file still missing from a deployed package marks the item obsolete once and
                // installs a filter that lowers its timestamp in the next manifest response. If
                // that response carries a new version, the purge sees a changed timestamp and
                // deletes the package, so a later Deploy downloads it again.
                if (!File.Exists(filename))
                {
                    if (!_obsoleteContentItems.Contains(manifestItem.Item))
                    {
                        _obsoleteContentItems.Add(manifestItem.Item);
                        ResponseFilter = ForceContentItemUpdateResponseFilter;
                    }

                    filename = null;
                }

                callback.Invoke(filename);
            });
        }

        public bool HasContentFilename(ContentItem manifestItem, string contentPath)
        {
            var filename = GetCachedContentDataFilename(manifestItem.Item, contentPath);
            return File.Exists(filename);
        }


        public ContentItem GetContentManifestItem(string name)
        {
            ContentItem item = null;
            if (string.IsNullOrEmpty(name))
            {
                Logger.Warn("Content manifest item name is empty");
            }
            else
            {
                _contentManifest.TryGetValue(name, out item);
            }

            return item;
        }

        public bool HasContentManifestItem(string name,bool isOptional =false)
        {
            bool hasItem = _contentManifest.ContainsKey(name);
            if(Application.isEditor && !hasItem && !isOptional)
            {
                Logger.Warn("No Content Manifest Item found for " + name);
            }
            return hasItem;
        }


        public void GetContentData(ContentItem manifestItem, string contentPath, Action<byte[]> callback)
        {
            //if its a frozen asset
            if (manifestItem != null && manifestItem.Item != null && _frozenDLCItems.Contains(manifestItem.Item))
            {
                // Frozen data is read from contentPath inside the item's streaming assets folder.
                _coroutineRunner.StartOrRunCoroutine(GetDataFromStreamingAssets(Path.Combine(manifestItem.Item, contentPath), bytes =>
                {
                    if (bytes == null)
                    {
                        Logger.Warn("Failed to load frozen item data from streaming assets");
                    }
                    callback.Invoke(bytes);
                }));
                return;
            }
            //otherwise asset is in the bundle or downloaded.
            Deploy(manifestItem, isDeployed =>
            {
                if (!isDeployed)
                {
                    callback.Invoke(null);
                    return;
                }

                var filename = GetCachedContentDataFilename(manifestItem.Item, contentPath);

                // @2x logic - maintains support for our original sprite scaling approach
                if (!File.Exists(filename))
                {
                    var at2x = filename.Replace(".png", "@2x.png").Replace(".jpg", "@2x.jpg");

                    if (File.Exists(at2x))
                    {
                        filename = at2x;
                    }
                }

                LocalStorage.GetDataAsync(filename, bytes =>
                {
                    if (bytes == null)
                    {
                        Debug.LogWarning("Failed to load deployed content from " + filename);
                    }
                    callback.Invoke(bytes);
                });
            });
        }

        private IEnumerator GetDataFromStreamingAssets(string name, Action<byte[]> callback)
        {
            var path = Path.Combine(FrozenAssetPath, name);
            byte[] bytes = null;
            // A path with a URL scheme can't be read through File and goes through WWW; a plain
            // path is read directly, and a missing file gives null.
            if (path.Contains("://"))
            {
                var www = new WWW(path);
                yield return www;
                if (www.error == null)
                {
                    bytes = www.bytes;
                }
                else
                {
                    Logger.Warn("Failed to extract contents from streaming assets: " + www.error);
                }
            }
            else if (File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }

            callback.Invoke(bytes);
        }

        readonly List<string> _frozenDLCItems = new List<string>();
        readonly HashSet<string> _obsoleteContentItems = new HashSet<string>();

        public void ThawDLCItem(string name)
        {
            // Thawing takes an item off the frozen list, so later lookups deploy it instead of
            // reading streaming assets.
            for (int index = 0; index < _frozenDLCItems.Count; ++index)
            {
                if (_frozenDLCItems[index] == name)
                {
                    _frozenDLCItems.RemoveAt(index);
                }
            }
        }

        public void ThawDLCItems(string[] names)
        {
            for (int nameIndex = 0; nameIndex < names.Length; ++nameIndex)
            {
                if (_frozenDLCItems.Contains(names[nameIndex]))
                {
                    _frozenDLCItems.Remove(names[nameIndex]);
                }
            }
        }

        public void ThawAllDLCItems()
        {
            // Every item is then served through deployment.
            _frozenDLCItems.Clear();
        }


        /// <summary>
        /// Set true after the first successful manifest response and back to false by Reset.
        /// </summary>
        private bool _isContentReady = false;
        public bool IsContentReady
        {
            get { return _isContentReady; }
        }

        ///
        /// Resets the cached version of the downloadable content manifest in player prefs.
        ///
        public void Reset()
        {
            // Removing the stored app version makes the next new-version manifest wipe the whole
            // content folder in PurgeCachedContentData.
            TorneVikPlayerPrefs.DeleteKey(_cachedContentManifestAppVersionPrefsKey);
            if (File.Exists(ExistingContentResponseFilename))
            {
                File.Delete(ExistingContentResponseFilename);
            }

            // With no cached version, the next request carries null unless an override is set, so
            // any non-null reply version counts as changed.
            _cachedContentManifestVersion = null;
            _contentManifest.Clear();

            _isContentReady = false;
        }

        private const string _cachedContentManifestAppVersionPrefsKey = "DownloadableContentManager.AppVersion";

        ///
        /// The initial update that will run at the beginning of the application session to fetch the downloadable content
        /// data
        ///
        /// IEnumerator for being run within MonoBehavior's StartOrRunCoRoutine method
        IEnumerator Initialize()
        {
            // Loads the last saved manifest first so lookups work before the network answers.
            FetchContentFromCache();

            yield return new WaitUntil(() => TorneVikServices.IsInitialized);

            // An empty or missing list from the services keeps the current frozen list.
            if (TorneVikServices.FrozenDLCItems != null && TorneVikServices.FrozenDLCItems.Count > 0)
            {
                _frozenDLCItems.Clear();
                _frozenDLCItems.AddRange(TorneVikServices.FrozenDLCItems);
            }

            bool wasSuccessful = false;
            // Waits after failures double: 0.1, 0.2, 0.4 ... seconds, capped at 10.
            var retryPeriod = .1f;
            while (!wasSuccessful)
            {
                var isUpdating = true;
                UpdateContent(success =>
                {
                    isUpdating = false;
                    wasSuccessful = success;
                });

                // Suspends until the callback fires, so this loop has only one manifest request
                // outstanding at a time.
                yield return new WaitWhile(() => isUpdating);

                if (!wasSuccessful)
                {
                    yield return new WaitForSeconds(retryPeriod);
                    retryPeriod *= 2;
                    if (retryPeriod > 10)
                    {
                        retryPeriod = 10;
                    }
                }
            }

            // One WaitForSeconds instance is reused for every hourly refresh; these later updates
            // pass no callback, so their failures are only logged.
            var waiter = new WaitForSeconds(refreshContentManifestPeriodSeconds);
            while (true)
            {
                yield return waiter;
                UpdateContent();
            }
        }

        private const float refreshContentManifestPeriodSeconds = 3600;
        void FetchContentFromCache()
        {
            // A null result leaves the manifest empty, since HandleGetContentResponse ignores
            // null.
            var item = LocalStorage.GetObject<GetContentResponse>(ExistingContentResponseFilename);
            HandleGetContentResponse(item);
        }

        ///
        /// Waits for the given item to finish deploying (if necessary), then invokes the callback on the main Unity
        /// thread once the process has completed. Passed bool indicates whether or not the item was deployed
        /// successfully.
        ///
        IEnumerator WaitForDeployment(ContentItem manifestItem, Action<bool> onComplete)
        {
            // Once the other deployment finishes, Deploy runs again and finds the directory if
            // that attempt succeeded; if it failed, this call starts a new attempt.
            yield return new WaitWhile(() => _pendingDeployments.Contains(manifestItem.Item));
            Deploy(manifestItem, onComplete);
        }

        private void Deploy(ContentItem manifestItem, Action<bool> onComplete)
        {
            if (manifestItem == null || manifestItem.Item == null)
            {
                onComplete(false);
                return;
            }

            // A second request for an item already deploying waits instead of extracting alongside
            // it.
            if (_pendingDeployments.Contains(manifestItem.Item))
            {
                _coroutineRunner.StartOrRunCoroutine(WaitForDeployment(manifestItem, onComplete));
                return;
            }

            _pendingDeployments.Add(manifestItem.Item);

            var downloadPath = GetCachedContentDataDirectory(manifestItem.Item);

            // An existing directory counts as deployed; its contents are not checked.
            if (Directory.Exists(downloadPath))
            {
                _pendingDeployments.Remove(manifestItem.Item);
                onComplete(true);
                return;
            }

            try
            {
                // The pending mark is cleared in the completion callback before onComplete runs,
                // so waiters resume only once the result is final.
                _coroutineRunner.StartOrRunCoroutine(ExtractContentToDisk(manifestItem, success =>
                {
                    _pendingDeployments.Remove(manifestItem.Item);
                    onComplete(success);
                }));
            }
            catch (Exception ex)
            {
                // Covers exceptions thrown while starting the extraction; the partial directory is
                // removed and the pending mark cleared so a later call can retry.
                Debug.LogError("Failed to deploy downloadable content: " + ex.Message);

                if (Directory.Exists(downloadPath))
                {
                    try
                    {
                        FileUtility.DeleteDirectory(downloadPath, Logger);
                    }
                    catch (Exception innerEx)
                    {
                        Debug.LogError("Failed to cleanup download directory after deployment failed: " + innerEx.Message);
                    }
                }

                _pendingDeployments.Remove(manifestItem.Item);
                
                onComplete(false);
            }
        }

        /// <summary>
        /// Lowers the timestamp of each obsolete item in the response by one, so
        /// PurgeCachedContentData sees it as changed, then removes itself so it runs only once.
        /// </summary>
        private void ForceContentItemUpdateResponseFilter(GetContentResponse response)
        {
            if (response != null && response.Content != null)
            {
                foreach (var entry in _obsoleteContentItems)
                {
                    var item = response.Content.FirstOrDefault((x) => x.Item == entry);
                    if (item != null)
                    {
                        item.TimeStamp -= 1;
                    }
                }
            }

            ResponseFilter = null;
        }

        private IEnumerator ExtractContentToDisk(ContentItem manifestItem, Action<bool> callback)
        {
            // An item without a URL can't be deployed and reports false.
            var url = manifestItem.Url;
            if (url != null)
            {
                // '>' is escaped as %3E before the download; the unescaped URL is kept for the
                // warning below.
                url = url.Replace(">", "%3E");
                byte[] downloadedBytes = null;

                yield return _coroutineRunner.StartOrRunCoroutine(NetworkService.DownloadRawContent(url, bytes =>
                {
                    downloadedBytes = bytes;
                }, manifestItem));

                if (downloadedBytes == null)
                {
                    Debug.LogWarning("Failed to download content data from " + manifestItem.Url);
                    callback(false);
                }
                else
                {
                    var success = false;

                    // Unzipping runs as background work, and the result is passed to callback from
                    // the completion action.
                    CommonServiceFactory.GetService<BackgroundWork>().ScheduleBackgroundWork(() =>
                    {
                        success = ExtractZipToDisk(manifestItem, downloadedBytes, downloadedBytes.Length);
                    }, () =>
                    {
                        callback(success);
                    });
                }
            }
            else
            {
                callback(false);
            }
        }

        private bool ExtractZipToDisk(ContentItem manifestItem, byte[] zipBuffer, int length)
        {
            var wasSuccess = false;
            var destinationPath = GetCachedContentDataDirectory(manifestItem.Item);

            try
            {
                // The item directory and every entry are checked to lie inside their folders
                // before anything is written, so one bad entry fails the whole package.
                if (!IsWithinDirectory(CachedContentDataDirectory, destinationPath))
                {
                    throw new IOException("Content item directory lies outside the content folder: " + manifestItem.Item);
                }

                using (var ms = new MemoryStream(zipBuffer))
                {
                    using (var zip = ZipFile.Read(ms))
                    {
                        foreach (var entry in zip)
                        {
                            var entryPath = Path.Combine(destinationPath, entry.FileName);
                            if (!IsWithinDirectory(destinationPath, entryPath))
                            {
                                throw new IOException("Zip entry lies outside the destination directory: " + entry.FileName);
                            }
                        }

                        zip.ExtractAll(destinationPath);
                    }
                }

                wasSuccess = true;
            }
            catch (Exception ex)
            {
                Debug.LogError("Failed to extract downloadable contents to directory [" + destinationPath + "]: " + ex);
            }

            return wasSuccess;
        }

        private void HandleGetContentResponse(GetContentResponse data)
        {
            // A null response leaves both the version and the manifest unchanged.
            if (data != null)
            {
                _cachedContentManifestVersion = data.Version;

                _contentManifest.Clear();

                if (null != data.Content)
                {
                    foreach (var item in data.Content)
                    {
                        // A repeated item name keeps the last entry.
                        _contentManifest[item.Item] = item;
                    }
                }
            }
        }
        #region Filepath utilities

        string CachedContentDataDirectory
        {
            get { return Path.Combine(IOUtility.PersistentDataPath, "DownloadableContent"); }
        }

        ///
        /// Replaces '>' characters, which Windows does not allow in paths
        ///
        string FixPathForWindows(string path)
        {
            // Instead of regex do a quick look for '>' char. This method will fire only on Windows platform
            return path.Replace(">", "_");
        }

        bool IsWindows
        {
            get { return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer; }
        }

        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            // The trailing separator makes a sibling such as "DownloadableContentX" fail the
            // check. GetFullPath resolves ".." first, so "DownloadableContent/../x" lands outside
            // and fails too. The comparison is ordinal, so case matters.
            var root = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        string GetCachedContentDataDirectory(string manifestItem)
        {
            // Built with '/' and then converted, so on Windows "a>b" becomes
            // "...\DownloadableContent\a_b" after both steps.
            string localPath = IOUtility.PersistentDataPath + "/DownloadableContent/" + manifestItem;
            // http://forum.unity3d.com/threads/path-question.179716/
            if (Path.DirectorySeparatorChar != '/')
            {
                localPath = localPath.Replace('/', Path.DirectorySeparatorChar);
            }
            if (IsWindows)
            {
                localPath = FixPathForWindows(localPath);
            }
            return localPath;
        }

        string GetCachedContentDataFilename(string manifestItem, string path)
        {
            // Starts from the already fixed directory; the conversions repeat for the appended
            // path.
            path = GetCachedContentDataDirectory(manifestItem) + "/" + path;
            // http://forum.unity3d.com/threads/path-question.179716/
            if (Path.DirectorySeparatorChar != '/')
            {
                path = path.Replace('/', Path.DirectorySeparatorChar);
            }
            if (IsWindows)
            {
                path = FixPathForWindows(path);
            }
            return path;
        }
        #endregion

        #region cache management

        private string ExistingContentResponseFilename
        {
            get { return Path.Combine(IOUtility.PersistentDataPath, "ExistingDLCItems.dat"); }
        }

        ///
        /// Removes outdated content from the cache
        ///
        private void PurgeCachedContentData(GetContentResponse newItems)
        {
            var cachedVersion = TorneVikPlayerPrefs.GetString(_cachedContentManifestAppVersionPrefsKey, null);
            var appVersion = TorneVikApplication.Version;
            // A missing stored app version, as on first run or after Reset, differs from the
            // current one and takes this path.
            if (cachedVersion != appVersion)
            {
                // purge the cached content
                FileUtility.DeleteDirectory(CachedContentDataDirectory, Logger);
                // The full wipe saves the new list but raises no OnCachedItemDeleted events.
                Directory.CreateDirectory(CachedContentDataDirectory);
                TorneVikPlayerPrefs.SetString(_cachedContentManifestAppVersionPrefsKey, appVersion);
                LocalStorage.SaveObjectAsync(ExistingContentResponseFilename, newItems, null);
                return;
            }

            // With the same app version, only items removed from the manifest or whose timestamp
            // changed lose their directory. With no saved list nothing is deleted, but the new
            // list is still saved.
            if (null != newItems && null != newItems.Content)
            {
                //load existing asset list
                var existingItems = LocalStorage.GetObject<GetContentResponse>(ExistingContentResponseFilename);
                if (null != existingItems && null != existingItems.Content)
                {
                    var existingTimestamps = ToTimestamps(existingItems.Content);
                    var newTimestamps = ToTimestamps(newItems.Content);

                    foreach (var entry in existingTimestamps)
                    {
                        int newTimestamp;
                        // if item no longer exists
                        //   or timestamps are different
                        if (!newTimestamps.TryGetValue(entry.Key, out newTimestamp) ||
                            newTimestamp != entry.Value)
                        {
                            var obsoleteDirectory = GetCachedContentDataDirectory(entry.Key);
                            if (!IsWithinDirectory(CachedContentDataDirectory, obsoleteDirectory))
                            {
                                Logger.Warn("Skipping cached content outside the content folder: " + entry.Key);
                                continue;
                            }

                            Logger.Info("Removing obsolete cached content for " + entry.Key + "...");
                            FileUtility.DeleteDirectory(obsoleteDirectory, Logger);
                            Logger.Info("Removed obsolete cached content for " + entry.Key);

                            if (OnCachedItemDeleted != null)
                            {
                                OnCachedItemDeleted(entry.Key);
                            }
                        }
                    }
                }

                // save new asset list.
                LocalStorage.SaveObjectAsync(ExistingContentResponseFilename, newItems, null);
            }
        }

        private Dictionary<string, int> ToTimestamps(List<ContentItem> items)
        {
            var dict = new Dictionary<string, int>();
            foreach (var entry in items)
            {
                // A repeated item name keeps the last timestamp.
                dict[entry.Item] = entry.TimeStamp;
            }

            return dict;
        }

        ///
        /// Triggered when an item is deleted (when packing new items)
        ///
        /// The item key.
        public event Action<string> OnCachedItemDeleted;

        private string _overrideExistingManifestVersion;
        /// <summary>
        /// When set, this version is sent and compared instead of the cached one; nothing in this
        /// class clears it.
        /// </summary>
        public string OverrideExistingManifestVersion
        {
            private get { return _overrideExistingManifestVersion; }
            set { _overrideExistingManifestVersion = value; }
        }

        #endregion
    }
}
