/*
 * Keeps a disk cache of asset bundles, each stored under a name hashed from its URL and tied to
 * the hash text read from its manifest. A CachedAssetBundle per URL fetches the manifest as soon
 * as it is created and compares that hash with the one saved for the URL. It then either reports
 * the file already on disk or streams the bundle into a temp file, moves it into place and records
 * the new hash. GameCaching keeps these trackers in a dictionary so repeated requests join the one
 * in flight, persists the URL-to-hash map as JSON, and resolves every download against the asset
 * bundle bucket path, so that version must be fetched first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BestHTTP;
using Newtonsoft.Json;
using EvtaTix.LocalDataCache;
using EvtaTix.Utilities;
using EvtaTix.TransactionServer;
using SimpleDiskUtils;
using UnityEngine;
using Cymetec;

public class GameCaching : IVerboseLogger {
    /// <summary>
    /// Maps each URL to the manifest hash of the copy on disk. It is loaded from and saved to the
    /// version file, and it is the only record of which bundle version a cached file holds.
    /// </summary>
    private Dictionary<string, string> _latestCachedVersionIdByUrl;
    /// <summary>
    /// One tracker per URL, kept in memory only; Init replaces it with an empty map.
    /// </summary>
    private Dictionary<string, CachedAssetBundle> _cachedFilesByUrl;
    private readonly string _cachedVersionFilename;
    /// <summary>
    /// Static and shared by every download. It is set when the app closes or terminates so that a
    /// download finishing afterwards counts as failed instead of cached.
    /// </summary>
    private static bool _didAppShutdown;

    /// <summary>
    /// Connect timeout, and a whole-response timeout of 10*60 = 600 seconds, long enough for large
    /// bundles.
    /// </summary>
    private static readonly int FirstByteTimeoutSeconds = 20;
    private static readonly int LastByteTimeoutSeconds = 10*60; // 10 min
    
    #region Private
    /// <summary>
    /// Root folder inside Unity's persistent data path for cached bundles, their temp files and the
    /// version file.
    /// </summary>
    private static readonly string GameCachingPath = Application.persistentDataPath + "/GameCaching/";
    
    public bool VerboseLog => false;
    public void DebugInfoIfVerbose(string s) {
        if (VerboseLog) {
        }
    }
    
    /// <summary>
    /// Restart events reset all state through Init, and app events drive the shutdown flag.
    /// </summary>
    public GameCaching() {
        _cachedVersionFilename = GameCachingPath + "/version";
        Events.Instance.AddListener<ApplicationRestartEvent>(OnAppRestart);
        Events.Instance.AddListener<AppEvent>(OnAppEvent);
        Init();
    }
    
    private void Init() {
        // Replacing the map drops all trackers, so requests made after a restart start over with a
        // fresh manifest fetch.
        _cachedFilesByUrl = new Dictionary<string, CachedAssetBundle>();
        _didAppShutdown = false;

        // Find our current version information
        _latestCachedVersionIdByUrl = new Dictionary<string, string>();
        var cachedLatestVersionIdByUrlString = FileStorage.TryGetCachedData(_cachedVersionFilename);
        // A missing or empty version file leaves the map empty, so no file on disk counts as
        // cached until it is downloaded again.
        if (!string.IsNullOrEmpty(cachedLatestVersionIdByUrlString)) {
            DebugInfoIfVerbose("Found cached version file: " + cachedLatestVersionIdByUrlString);
            _latestCachedVersionIdByUrl = JsonConvert.DeserializeObject<Dictionary<string, string>>(cachedLatestVersionIdByUrlString);
        }
        // Removes partial downloads left by an earlier run; temp files are named TEMP_ plus a URL
        // hash, which matches the 'TEMP*' pattern.
        DeleteTemporaryFiles();
    }

    private void DeleteTemporaryFiles() {
        if (Directory.Exists(GameCachingPath)) {
            var tempFiles = Directory.GetFiles(GameCachingPath, "TEMP*");
            for (int i = 0; i < tempFiles.Length; i++) {
                File.Delete(tempFiles[i]);
            }
        }
    }

    private void OnAppRestart(ApplicationRestartEvent msg) {
        Init();
    }

    private void OnAppEvent(AppEvent msg) {
        if (msg.EventType == AppEvent.Type.Close || msg.EventType == AppEvent.Type.Terminated) {
            _didAppShutdown = true;
        } else if (msg.EventType == AppEvent.Type.Launch || msg.EventType == AppEvent.Type.Open) {
            _didAppShutdown = false;
        }
        
    }

    private void UpdateCacheForLocalFile(string url, string versionId, string localPath) {
        DebugInfoIfVerbose("Updating cache: " + url + " " + versionId);

        _latestCachedVersionIdByUrl[url] = versionId;

        // The hash is recorded in memory before this check, but it is written to disk only when
        // the file sits at the URL's hashed path.
        if (localPath != GetCachedFilePathForUrl(url)) {
            Debug.LogError("The local cached file is not in the correct location!");
            return;
        }

        SaveLatestVersionFile();
    }

    private void SaveLatestVersionFile() {
        var filename = _cachedVersionFilename;
        var db = JsonConvert.SerializeObject(_latestCachedVersionIdByUrl);
        DebugInfoIfVerbose("Saving latest version file: " + db);

        FileStorage.SaveDataToCache(filename, db);
    }

    /// <summary>
    /// A URL counts as cached only when its stored hash equals the manifest's; the caller
    /// separately checks that the file exists.
    /// </summary>
    private bool IsVersionCached(string url, string versionId) {
        if (_latestCachedVersionIdByUrl.ContainsKey(url)) {
            return _latestCachedVersionIdByUrl[url] == versionId;
        }

        return false;
    }

    private byte[] LoadCachedVersion(string url) {
        var localPath = GetCachedFilePathForUrl(url);
        return FileStorage.TryGetCachedBytes(localPath);
    }
    #endregion

    #region Public
    /// <summary>
    /// Reuses the URL's tracker unless it is missing or in Error, in which case a new tracker
    /// fetches the manifest and downloads the bundle if needed. The result arrives through
    /// successCallback or failureCallback.
    /// </summary>
    public void LoadLatestAssetBundle(string url, Action<AssetBundle> successCallback, Action failureCallback) {
        DebugInfoIfVerbose("Request to load latest asset bundle: " + url);

        CachedAssetBundle bundle = null;
        _cachedFilesByUrl.TryGetValue(url, out bundle);

        if (bundle == null || bundle.Status == CachedAssetBundle.StatusType.Error) {
            bundle = new CachedAssetBundle(this, url, true, (localPath) => {
                DebugInfoIfVerbose("Data downloaded, creating asset bundle: " + url);
                LoadAssetBundleFromFile(localPath, successCallback, failureCallback, bundle);
            }, failureCallback);
            // Storing the tracker lets later calls for the same URL join it instead of starting a
            // second download.
            _cachedFilesByUrl[url] = bundle;
        } else {
             DebugInfoIfVerbose("Found existing bundle: " + bundle.Status);

            if (bundle.Status == CachedAssetBundle.StatusType.Cached) {
                DebugInfoIfVerbose("Found cached file, loading from disk: " + url);
                // A Cached tracker skips the network, but the bundle is loaded from its hashed
                // path again on every call.
                LoadAssetBundleFromFile(GetCachedFilePathForUrl(url), successCallback, failureCallback, bundle);
            } else if (bundle.Status == CachedAssetBundle.StatusType.DownloadingManifest
                || bundle.Status == CachedAssetBundle.StatusType.Downloading
                || bundle.Status == CachedAssetBundle.StatusType.NeedsDownload) {
                // Set so that, while the manifest is still being fetched, the download starts on
                // its own once the manifest arrives.
                bundle.AutoDownload = true;

                // NeedsDownload means the manifest is in but no download has started, for example
                // after DownloadAssetBundleManifest or a failed load, so the download is started
                // here.
                if (bundle.Status == CachedAssetBundle.StatusType.NeedsDownload) {
                    bundle.DownloadFile();
                }

                DebugInfoIfVerbose("Currently downloading - adding to callback: " + url);
                // The tracker clears these handlers after firing them, so each caller gets one
                // result.
                bundle.OnDataDownloaded += (localPath) => {
                    DebugInfoIfVerbose("Data downloaded, creating asset bundle: " + url);
                    LoadAssetBundleFromFile(localPath, successCallback, failureCallback, bundle);
                };
                bundle.OnDownloadFailed += failureCallback;
            } else {
                DebugLog.LogError("Cannot load bundle in state: " + bundle.Status);
            }
        }
    }

    /// <summary>
    /// On a load failure the tracker returns to NeedsDownload and the unreadable file is deleted,
    /// so the next request downloads it again. The return value tells which callback ran.
    /// </summary>
    private bool LoadAssetBundleFromFile(string filePath, Action<AssetBundle> successCallback, Action failureCallback, CachedAssetBundle bundleInfo) {
        var cachedBundle = AssetBundle.LoadFromFile(filePath);
        if (cachedBundle == null) {
            DebugLog.LogError("Could not load asset bundle at path: " + filePath);
            bundleInfo.Status = CachedAssetBundle.StatusType.NeedsDownload;
            Events.Instance.Raise(new GameCachingErrorEvent(GameCachingErrorEvent.ErrorType.LoadAssetBundleFailed,"Could not load asset bundle at path: " + filePath));
            if (File.Exists(filePath)) {
                File.Delete(filePath);
            }
            failureCallback();
            return false;
        }
        successCallback(cachedBundle);
        return true;
    }

    /// <summary>
    /// Uses the same state handling as LoadLatestAssetBundle, but only makes sure the file is on
    /// disk without loading it.
    /// </summary>
    public void DownloadLatestAssetBundle(string url, Action successCallback, Action failureCallback) {
        DebugInfoIfVerbose("Request to download latest asset bundle: " + url);

        if (_cachedFilesByUrl.ContainsKey(url) && _cachedFilesByUrl[url].Status != CachedAssetBundle.StatusType.Error) {
            var bundle = _cachedFilesByUrl[url];
            DebugInfoIfVerbose("Found existing bundle: " + bundle.Status);
            if (bundle.Status == CachedAssetBundle.StatusType.Cached) {
                successCallback();
            } else if (bundle.Status == CachedAssetBundle.StatusType.DownloadingManifest
                || bundle.Status == CachedAssetBundle.StatusType.NeedsDownload
                || bundle.Status == CachedAssetBundle.StatusType.Downloading) {
                bundle.OnDataDownloaded += (path) => { successCallback(); };
                bundle.OnDownloadFailed += failureCallback;

                if (bundle.Status == CachedAssetBundle.StatusType.NeedsDownload) {
                    bundle.DownloadFile();
                }
            } else {
                DebugLog.LogError("Cannot download bundle in state: " + bundle.Status);
            }
        } else {
            // A new auto-downloading tracker fetches the manifest and then the bundle if it is out
            // of date. A matching cached copy also reaches the data callback, so successCallback
            // runs either way.
            _cachedFilesByUrl[url] = new CachedAssetBundle(this, url, true, (path) => { successCallback(); }, failureCallback);
        }
    }

    /// <summary>
    /// Replaces any tracker for the URL with one that fetches only the manifest. The callback gets
    /// true when a download is needed or the manifest fetch failed, and the tracker waits in
    /// NeedsDownload for a later load or download call.
    /// </summary>
    public void DownloadAssetBundleManifest(string url, Action<bool> callback) {
        DebugInfoIfVerbose("Request to download asset bundle manifest: " + url);

        _cachedFilesByUrl[url] = new CachedAssetBundle(this, url, false, null, null);
        _cachedFilesByUrl[url].OnManifestDownloaded += callback;
    }


    public float GetDownloadProgress(string url) {
        if (!_cachedFilesByUrl.ContainsKey(url)) {
            DebugLog.LogError("Could not find scene to check progress: " + url);
            // An unknown URL reports 0 rather than throwing.
            return 0f;
        }

        return _cachedFilesByUrl[url].DownloadProgress;
    }

    /// <summary>
    /// Resets the tracker to NeedsDownload, forgets the stored hash, saves the map and deletes the
    /// file. The next load or download call for a tracked URL then downloads again using the
    /// manifest hash the tracker already holds.
    /// </summary>
    public void RemoveFromCache(string url) {
        DebugInfoIfVerbose("Request to delete file from cache: " + url);

        if (_cachedFilesByUrl.ContainsKey(url)) {
            _cachedFilesByUrl[url].Status = CachedAssetBundle.StatusType.NeedsDownload;
        }
        if (_latestCachedVersionIdByUrl.ContainsKey(url)) {
            _latestCachedVersionIdByUrl.Remove(url);
        }

        SaveLatestVersionFile();
        FileStorage.DeleteFile(GetCachedFilePathForUrl(url));
    }

    private HTTPRequest ExecuteFileGet(string url, Action<HTTPResponse> responseCallback) {
        // Prefixes the asset bundle bucket path, so url is relative to the current asset bundle
        // version folder.
        url = SingletonGameObject<GameDataTransactionManager>.Instance.GetRemoteAssetBundleDataBucketPath() + url;
        DebugInfoIfVerbose("ExecuteFileGet: " + url);
        var req = new HTTPRequest(new Uri(url), HTTPMethods.Get, (HTTPRequest originalRequest, HTTPResponse response) => {
            responseCallback(response);
        });
        req.ConnectTimeout = TimeSpan.FromSeconds(FirstByteTimeoutSeconds); // the time it takes to upload, server to process is receive first byte (the response)
        req.Timeout = TimeSpan.FromSeconds(LastByteTimeoutSeconds); // the time it takes to receive last byte of the response
        req.DisableRetry = false; // use BestHTTP's retry logic
        
        req.Send();
        return req;
    }
    
    private HTTPRequest ExecuteStreamingFileGet(string url, string localFilePath, Action<HTTPResponse> responseCallback) {
        url = SingletonGameObject<GameDataTransactionManager>.Instance.GetRemoteAssetBundleDataBucketPath() + url;
        
        // The response is appended fragment by fragment, so any old file at this path would
        // otherwise stay in front of the new data.
        if (File.Exists(localFilePath)) {
            File.Delete(localFilePath);
        }
        
        DebugInfoIfVerbose("ExecuteStreamingFileGet: " + url);
        var req = new HTTPRequest(new Uri(url), HTTPMethods.Get, (HTTPRequest originalRequest, HTTPResponse response) => {

            // With streaming on, this callback can run several times per request; the error states
            // below report at once.
            switch (originalRequest.State) {
                    // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
                case HTTPRequestStates.Error:
                    Debug.LogError("Request Finished with Error! " + (originalRequest.Exception != null ? (originalRequest.Exception.Message + "\n" + originalRequest.Exception.StackTrace) : "No Exception"));
                    responseCallback(response);
                    break;

                    // The request aborted, initiated by the user.
                case HTTPRequestStates.Aborted:
                    Debug.LogWarning("Request Aborted!");
                    responseCallback(response);
                    break;

                    // Ceonnecting to the server is timed out.
                case HTTPRequestStates.ConnectionTimedOut:
                    Debug.LogError("Connection Timed Out!");
                    responseCallback(response);
                    break;

                    // The request didn't finished in the given time.
                case HTTPRequestStates.TimedOut:
                    Debug.LogError("Processing the request Timed Out!");
                    responseCallback(response);
                    break;

                    // The request finsihed without any problem.
                default:
                    // Writes each fragment in arrival order. Opening in Append mode on each
                    // callback keeps the fragments already written.
                    var fragment = response.GetStreamedFragments();
                    bool writeFailure = false;
                    
                    // Write out the downloaded data to a file:
                    try {
                        using (FileStream fs = new FileStream(localFilePath, FileMode.Append)) {
                            if (fragment != null) {
                                foreach (var frag in fragment)
                                    fs.Write(frag, 0, frag.Length);
                            }
                        }
                    } catch (Exception) {
                        writeFailure = true;
                        // A write error, such as a full disk, aborts the request and reports the
                        // response straight away.
                        originalRequest.Abort();
                    }

                    // Finished?
                    if (response.IsStreamingFinished || writeFailure) {
                        if (!writeFailure) {
                            DebugInfoIfVerbose("Download finished: " + url);
                        } else {
                            DebugLog.LogWarning("Download failed with error: " + url);
                        }
                        responseCallback(response);
                    }
                    break;
            }
        });

        req.UseStreaming = true;
        // Fragments of 1*1024*1024 = 1,048,576 bytes limit how much data is held before each
        // write.
        req.StreamFragmentSize = 1*1024*1024; // 1 MB, in bytes
        req.ConnectTimeout = TimeSpan.FromSeconds(FirstByteTimeoutSeconds); // the time it takes to upload, server to process is receive first byte (the response)
        req.Timeout = TimeSpan.FromSeconds(LastByteTimeoutSeconds); // the time it takes to receive last byte of the response
        req.DisableRetry = false; // use BestHTTP's retry logic

        req.Send();
        return req;
    }

    /// <summary>
    /// Cached files sit directly under GameCachingPath, named by the URL hash, so two URLs with the
    /// same hash would share one file.
    /// </summary>
    private static string GetCachedFilePathForUrl(string url) {
        return GameCachingPath + HashFromString(url);
    }

    private static string GetTempFilePathForUrl(string url) {
        return GameCachingPath + "TEMP_" + HashFromString(url);
    }

    /// <summary>
    /// Runs two multiply-by-33-and-xor hashes, one over even indexes and one over odd ones, then
    /// combines them. For 'abc', hash1 takes 'a' and 'c', hash2 takes 'b', and the loop breaks at
    /// index 2 before reading past the end. Int arithmetic wraps, so the result can be negative and
    /// its text start with '-'.
    /// </summary>
    private static string HashFromString(string str) {
        int hash1 = (5381 << 16) + 5381;
        int hash2 = hash1;

        for (int i = 0; i < str.Length; i+=2) {
            hash1 = ((hash1 << 5) + hash1) ^ str[i];
            if (i == str.Length - 1) {
                break;
            }
            hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
        }

        return (hash1 + (hash2 * 0x5D588B65)).ToString();
    }
    #endregion

    /// <summary>
    /// Tracks one URL through manifest fetch, download and caching. The constructor starts the
    /// manifest request, and the data and failure events fire at most once before being cleared.
    /// </summary>
    public class CachedAssetBundle {

        private GameCaching _caching;
        private StatusType _status;
        /// <summary>
        /// Hash text read from the manifest. It is compared with the stored hash and saved as the
        /// cached version once a download completes, and it is empty when the manifest had none.
        /// </summary>
        private string _manifestCRC;

        public enum StatusType {
            DownloadingManifest,
            NeedsDownload,
            Downloading,
            Cached,
            Error
        }

        public string Url { get; set; }

        public string ManifestUrl { get; set; }

        public float DownloadProgress { get; set; }

        public bool AutoDownload { get; set; }

        public StatusType Status {
            get {
                return _status;
            }
            set {
                // Setting the same value again raises no OnStatusChanged.
                if (value == _status) {
                    return;
                }
                _status = value;
                if (OnStatusChanged != null) {
                    OnStatusChanged(this);
                }
            }
        }

        public event Action<string> OnDataDownloaded;
        public event Action OnDownloadFailed;
        public event Action<bool> OnManifestDownloaded;
        public event Action<CachedAssetBundle> OnStatusChanged;

        public CachedAssetBundle(GameCaching context, string url, bool autoDownloadIfOutOfDate, Action<string> onDataDownloaded, Action onDownloadFailed) {
            OnDataDownloaded = onDataDownloaded;
            OnDownloadFailed = onDownloadFailed;
            AutoDownload = autoDownloadIfOutOfDate;
            _caching = context;
            Url = url;
            // The manifest is expected next to the bundle; a url of 'ui' gives 'ui.manifest'.
            ManifestUrl = url + ".manifest";

            DownloadManifest();
        }

        private void DownloadManifest() {
            _caching.DebugInfoIfVerbose("Downloading manifest: " + ManifestUrl);
            Status = StatusType.DownloadingManifest;

            _caching.ExecuteFileGet(ManifestUrl, (HTTPResponse response) => {
                // A null response means the request ended with no answer, as on a timeout. Both
                // cases set Error, so the next load or download call builds a new tracker.
                if ((response == null) || !response.IsSuccess) {
                    DebugLog.LogError("Failed to fetch manifest file: " + ManifestUrl + " " + (response != null ? response.StatusCode + " " + response.DataAsText : string.Empty));
                    
                    Status = StatusType.Error;
                    Events.Instance.Raise(new GameCachingErrorEvent(GameCachingErrorEvent.ErrorType.FetchManifestFailed,"Failed to fetch manifest file: " + ManifestUrl));
                    if (OnManifestDownloaded != null) {
                        OnManifestDownloaded(true);
                    }
                    CallDownloadFailedCallback();
                    return;
                } else {
                    _caching.DebugInfoIfVerbose("Fetched manifest: " + ManifestUrl);

                    // Captures the rest of the line after ' Hash:' on a line that follows a line
                    // break; '\n  Hash: abc123' gives 'abc123'. A hash on the very first line,
                    // with no line break before it, is not found.
                    var pattern = @"[\n\r].* Hash:\s*([^\n\r]*)";
                    var matches = Regex.Match(response.DataAsText, pattern);
                    if (!matches.Success) {
                        // nope :( we have to set a failed attempt and hope the data comes through fine
                        DebugLog.LogError("Manifest file does not contain CRC");
                        _manifestCRC = string.Empty;
                    } else {
                        // yep, we have our CRC
                        _manifestCRC = matches.Groups[1].Value;
                        _caching.DebugInfoIfVerbose("Matched Crc: " + _manifestCRC);
                    }
                    // we have the manifest so we can now compare versions and determine if we need to install a new version.
                    Status = StatusType.NeedsDownload;
                    // The file must exist and its stored hash must equal the manifest's. The
                    // tracker is then reported Cached, the data callback gets the hashed path, and
                    // AutoDownload is cleared so no download follows.
                    if (File.Exists(GetCachedFilePathForUrl(Url)) && _caching.IsVersionCached(Url, _manifestCRC)) {
                        _caching.DebugInfoIfVerbose("Found cached version: " + Url + " " + _manifestCRC);
                        Status = StatusType.Cached;
                        _caching.LoadCachedVersion(Url);
                        CallDataLoadedCallback(GetCachedFilePathForUrl(Url));
                        AutoDownload = false;
                    }
                    if (OnManifestDownloaded != null) {
                        // Passes true when a download is still needed and false when the cached
                        // copy matched.
                        OnManifestDownloaded(Status == StatusType.NeedsDownload);
                    }
                    if (AutoDownload) {
                        DownloadFile();
                    }
                }
            });
        }

        // Returns how many bytes are missing from the download. Note that the file being saved to the temp file path should always be the full size.
        private long VerifyDownloadSize(string filePath, List<string> contentLengthHeaders) {
            // If the header fails to parse, expectedSize stays -1 and the result is -1. If the
            // file can't be read, actualSize stays 0 and the whole length counts as missing. A
            // length of 1000 with 600 bytes on disk returns 400.
            long expectedSize = -1;
            long actualSize = 0;
            try {
                expectedSize = long.Parse(contentLengthHeaders[0]);
                var fileInfo = new System.IO.FileInfo(filePath);
                actualSize = fileInfo.Length;
            }
            catch (Exception) {
            }
            
            return expectedSize - actualSize;
        }
        
        public void DownloadFile() {
            // Only NeedsDownload may start a download, which keeps each tracker to one download at
            // a time; the manifest hash is needed to record the version afterwards.
            if (Status != StatusType.NeedsDownload) {
                DebugLog.LogError("Attempting to download a file in incorrect state: " + Status + " " + Url);
                return;
            }
            if (string.IsNullOrEmpty(_manifestCRC)) {
                DebugLog.LogError("Attempting to download a file without fetching manifest first: " + Url);
                return;
            }

            _caching.DebugInfoIfVerbose("Not found in cache, downloading file: " + Url);
            Status = StatusType.Downloading;

            // Data goes to the temp path and moves to the hashed path only after the checks pass,
            // so the cached path never holds a partial file.
            var tempPath = GetTempFilePathForUrl(Url);
            var localPath = GetCachedFilePathForUrl(Url);

            // Creates the cache folder on first use. A failure puts the tracker back in
            // NeedsDownload so a later call can retry.
            var path = Path.GetDirectoryName(localPath);
            try {
                if (!Directory.Exists(path)) {
                    Directory.CreateDirectory(path);
                }
            } catch (Exception e) {
                DebugLog.LogError("Could not create directory for download: " + e.Message);
                Status = StatusType.NeedsDownload;
                CallDownloadFailedCallback();
                return;
            }

            var bestHTTPRequest = _caching.ExecuteStreamingFileGet(Url, tempPath, (HTTPResponse response) => {
                // Without a content-length header this stays 0, so the size check applies only
                // when the header is present.
                long numBytesMissing = 0;
                if (response != null) {
                    List<string> contentLengthHeaders = null;
                    if (response.Headers != null && response.Headers.TryGetValue("content-length", out contentLengthHeaders)) {
                        numBytesMissing = VerifyDownloadSize(tempPath, contentLengthHeaders);
                    }
                }
                // Any failure, including an app shutdown during the download, returns the tracker
                // to NeedsDownload and deletes the temp file. An older cached file at the hashed
                // path is left in place.
                if (response == null || response.Headers == null || !response.IsSuccess || _didAppShutdown || numBytesMissing != 0) {
                    var bundleError = GameCachingErrorEvent.ErrorType.FetchBundleFailed;
                    var error = string.Empty;
                    if (_didAppShutdown) {
                        error = "The game has exited, terminating download of " + Url;
                        DebugLog.LogWarning(error);
                    } else {
                        error = "Failed to fetch file: " + Url + " status: " + (response != null ? response.StatusCode.ToString() : " no response");
                        DebugLog.LogError(error);
                    }
                    Status = StatusType.NeedsDownload;
                    if (numBytesMissing > 0) {
                        // The free-space value is multiplied by 1024*1024, treating it as
                        // megabytes, so 5 becomes 5,242,880 bytes. When that is no more than the
                        // missing bytes, the event reports a disk space error instead.
                        var freeSpaceBytes = DiskUtils.CheckAvailableSpace() * 1024 * 1024;
                        if (freeSpaceBytes <= numBytesMissing) {
                            bundleError = GameCachingErrorEvent.ErrorType.FetchBundleFailedDiskSpace;
                            error += ". Disk is full, still need " + numBytesMissing + " bytes, free space is " + freeSpaceBytes + " bytes.";
                        }
                    }
                    Events.Instance.Raise(new GameCachingErrorEvent(bundleError, error));
                    FileStorage.DeleteFile(tempPath);
                    CallDownloadFailedCallback();
                } else {
                    _caching.DebugInfoIfVerbose("Fetched file: " + Url);

                    // File.Move throws when the target exists, so the older cached copy is deleted
                    // first.
                    if (File.Exists(localPath)) {
                        File.Delete(localPath);
                    }
                    File.Move(tempPath, localPath);

                    // The manifest hash is saved before the status becomes Cached, so the version
                    // file already matches when the callbacks run.
                    _caching.UpdateCacheForLocalFile(Url, _manifestCRC, localPath);
                    Status = StatusType.Cached;
                    CallDataLoadedCallback(localPath);
                }
            });
            
            bestHTTPRequest.OnProgress += (HTTPRequest originalRequest, int downloaded, int length) => {
                if (originalRequest.State == HTTPRequestStates.Finished) {
                    DownloadProgress = 1f;
                }

                // Fraction of bytes received, from 0 to 1; 512 of 2048 bytes gives 0.25.
                DownloadProgress = (float)downloaded / (float)length;
            };

        }

        /// <summary>
        /// Clears the handlers after invoking them so each subscriber runs at most once. Handlers
        /// added later wait for a new result.
        /// </summary>
        private void CallDataLoadedCallback(string localPath) {
            if (OnDataDownloaded != null) {
                OnDataDownloaded(localPath);
                OnDataDownloaded = null;
            }
        }

        /// <summary>
        /// Cleared after invoking, as for the data callback, so each failure handler runs at most
        /// once.
        /// </summary>
        private void CallDownloadFailedCallback() {
            if (OnDownloadFailed != null) {
                OnDownloadFailed();
                OnDownloadFailed = null;
            }
        }
    }
}
