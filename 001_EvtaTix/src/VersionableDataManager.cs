/*
 * Loads a family of JSON data sets keyed by int id, each with a version string, and hands them to
 * a subclass to parse. LoadLatestData fetches a remote version manifest. For each id, the bundled
 * Resources file is used when its version matches, else a local cache file with a matching
 * version, else the file is fetched remotely, with an experiment suffix in its name when one was
 * set for that id. Loaded JSON is kept raw and parsed by ParseDataIntoObject only when GetDataById
 * first asks for it. HandleDataLoaded runs once no id is left pending, either right after the
 * manifest pass or from the last remote callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using P31RestKit;
using EvtaTix.Constants;
using EvtaTix.LocalDataCache;
using EvtaTix.Utilities;
using EvtaTix.TransactionServer;
using EvtaTix;

/// <summary>
/// Subclasses supply the data name, the path, the parse step and the loaded hook; DataType needs a
/// parameterless constructor because ParseData creates one per id.
/// </summary>
public abstract class VersionableDataManager<DataType> where DataType : IVersionableData, new()
{
    protected bool VerboseLog = false;

    //DataId -> Data
    private Dictionary<int, DataType> _dataById = new Dictionary<int, DataType>();

    //DataId -> Unparsed DataContent
    private Dictionary<int, CachedFileJsonSchema> _rawDataById = new Dictionary<int, CachedFileJsonSchema>();

    //Versionable entries that have to be requested completely (unknown version)
    //Id -> Version
    private Dictionary<int, string> _pendingDataVersionById = new Dictionary<int, string>();
    /// <summary>
    /// Experiment suffix per id, stored with a leading underscore and appended to data and cache
    /// file names; LoadLatestData does not clear it, so experiments set before a load apply to that
    /// load.
    /// </summary>
    private Dictionary<int, string> _experimentSuffixById = new Dictionary<int, string>();

    private string DataTypeName { get { return typeof(DataType).Name; } }

    protected VersionableDataManager()
    {
    }

    #region public methods

    /// <summary>
    /// Discards all parsed, raw and pending data before starting the asynchronous manifest fetch;
    /// experiment suffixes are kept.
    /// </summary>
    public void LoadLatestData()
    {
        _dataById = new Dictionary<int, DataType>();
        _rawDataById = new Dictionary<int, CachedFileJsonSchema>();
        _pendingDataVersionById = new Dictionary<int, string>();
        FetchRemoteVersionData();
    }

    public void ClearExperimentData()
    {
        _experimentSuffixById = new Dictionary<int, string>();
    }

    /// <summary>
    /// The first experiment set for an id wins: a second call for that id is logged and ignored
    /// until ClearExperimentData. Example: experiment "b" for id 7 makes that id's file names end
    /// in "7_b".
    /// </summary>
    public void SetExperiment(int id, string experiment)
    {
        DebugLogIfVerbose("SetExperiment " + DataTypeName + ":" + id + ":" + experiment);

        if (_experimentSuffixById.ContainsKey(id))
        {
            DebugLog.LogError("VersionableDataManager SetExperiment with already existing id: " + id + " " + experiment + " prev:" + _experimentSuffixById[id]);
            return;
        }

        _experimentSuffixById[id] = "_" + experiment;
    }

    /// <summary>
    /// Returns parsed data if present; otherwise parses the raw JSON for that id through ParseData,
    /// which stores the result, and drops the raw entry, so parsing is attempted once per load. An
    /// id with neither logs an error and returns default.
    /// </summary>
    public DataType GetDataById(int dataId)
    {
        DataType dataObj = default(DataType);
        if (!_dataById.TryGetValue(dataId, out dataObj))
        {
            DebugLogIfVerbose("Could not find data in memory, try raw data cache " + dataId);
            CachedFileJsonSchema cachedJsonContent;
            if (_rawDataById.TryGetValue(dataId, out cachedJsonContent))
            {
                dataObj = ParseData(dataId, cachedJsonContent.version, cachedJsonContent.data);
                _rawDataById.Remove(dataId);
            }
        }

        if (dataObj == null)
        {
            DebugLog.LogError("Attempting to get inexistent data with id: " + DataTypeName + " " + dataId);
        }

        return dataObj;
    }

    public bool DataExists(int dataId)
    {
        // Counts only parsed data, so an id that has loaded but has not yet been requested through
        // GetDataById reads as absent here and in GetAllDataIds and GetDataCount.
        return _dataById.ContainsKey(dataId);
    }

    public List<int> GetAllDataIds()
    {
        return new List<int>(_dataById.Keys);
    }

    // Only returns raw data loaded from file and not yet parsed into data objects
    public List<int> GetAllRawDataIds()
    {
        return new List<int>(_rawDataById.Keys);
    }

    public int GetDataCount()
    {
        return _dataById.Count;
    }

    /// <summary>
    /// Shape of a cache file: the version and the raw JSON serialized together, so a later load can
    /// compare versions before using the data.
    /// </summary>
    private class CachedFileJsonSchema
    {
        public string version;
        public string data;
    }

    #endregion

    #region Version Data Files

    //Id, Version
    private void OnVersionDataLoaded(TransactionResult result)
    {
        // A failed manifest fetch raises TransactionErrorEvent and stops, so no data is loaded and
        // HandleDataLoaded is not called.
        if (!result.Successful)
        {
            DebugLog.LogError("Error fetching remote version data: " + GetVersionDataFilename() + " " + "error: "+ result.ToString());
            Events.Instance.Raise(new TransactionErrorEvent("VersionableDataManager OnVersionDataLoaded"));
            return;
        }

        string data = result.Data;
        ParseVersionData(data);
    }

    private void ParseVersionData(string inputJson)
    {
        if (string.IsNullOrEmpty(inputJson))
        {
            DebugLog.LogError("Empty version data");
            return;
        }

        DebugLogIfVerbose("Received Version Data: " + inputJson);

        //Parse the data
        Dictionary<int, string> versionById = JsonConvert.DeserializeObject<Dictionary<int, string>>(inputJson);

        //List of ids that require the server data (as opposed to ones we have cached or that are the same as bundle)
        TextAsset bundledVersionTextData = Resources.Load(GetBundledVersionDataFilename()) as TextAsset;
        
        // Without the bundled manifest the pass stops before any id is loaded or requested.
        if (bundledVersionTextData == null)
        {
            //This shouldn't ever occur as we've already verified our Bundled version files
            DebugLog.LogError("Could not check bundled version file: " + GetBundledVersionDataFilename());
            return;
        }

        //Parse the version data for the "bundled versionable files"
        Dictionary<int, string> bundledVersionById = JsonConvert.DeserializeObject<Dictionary<int, string>>(bundledVersionTextData.text);
        
        //In editor never use remote files:
        if (Application.isEditor)
        {
            // In the editor the bundled manifest replaces the remote one, so each id's manifest
            // version equals its bundled version and the cache or network is used only when the
            // bundled data file is missing.
            versionById = bundledVersionById;
        }

        foreach (KeyValuePair<int, string> kvp in versionById)
        {
            int dataId = kvp.Key;
            string remoteVersion = kvp.Value;
            string bundledVersion = string.Empty;
            if (bundledVersionById.ContainsKey(kvp.Key))
            {
                bundledVersion = bundledVersionById[kvp.Key];
            }

            // The bundled file is tried only on an exact version match, and its name includes the
            // experiment suffix; bundled data is not written to the cache.
            if (bundledVersion == remoteVersion)
            {
                //Check the file exists
                TextAsset rawData = Resources.Load(GetBundledDataFilename(dataId)) as TextAsset;
                if (rawData != null)
                {
                    //Local file version is up to date
                    DebugLogIfVerbose(DataTypeName + " found local bundled file for versionable Id " + dataId + " " + bundledVersion);
                    OnDataLoaded(dataId, rawData.text, bundledVersion, false);
                    continue;
                }
            }

            //Check if cache file exists
            DebugLogIfVerbose(DataTypeName + " bundled version does not exist or too old " + dataId + " " + bundledVersion);
            // A cache file counts only when its stored version equals the manifest version;
            // otherwise the id is requested remotely.
            string cachedDataString = FileStorage.TryGetCachedData(GetCachedDataFilename(dataId));
            if (!string.IsNullOrEmpty(cachedDataString))
            {
                DebugLogIfVerbose(DataTypeName + " Found local cache for data Id " + dataId);
                CachedFileJsonSchema cachedFile = JsonConvert.DeserializeObject<CachedFileJsonSchema>(cachedDataString);
                string cachedVersion = cachedFile.version;
                if (cachedVersion == remoteVersion)
                {
                    OnDataLoaded(dataId, cachedFile.data, cachedVersion, false);
                    continue;
                }
                else
                {
                    DebugLogIfVerbose(DataTypeName + " data cached is old version. Remote fetch versionable data with id: " + dataId + " cachedVersion: " + cachedVersion + " newVersion: " + remoteVersion);
                }
            }
            else
            {
                DebugLogIfVerbose("Not found cached file: " + GetCachedDataFilename(dataId));
            }

            //Cannot use local, fall back to remote
            _pendingDataVersionById[dataId] = remoteVersion;
        }

        //Now fetch the files that aren't bundled
        List<int> remainingIds = new List<int>(_pendingDataVersionById.Keys);
        // Loops over a copy of the pending ids because each completed request removes its id from
        // _pendingDataVersionById.
        for (int i = 0; i < remainingIds.Count; ++i)
        {
            int dataId = remainingIds[i];
            string requestedVersion = _pendingDataVersionById[dataId];
            string fileName = GetDataFilenameForCurrentExperiment(dataId);
            DebugLogIfVerbose("Requesting data:" + fileName + " " + requestedVersion);
            // dataId and requestedVersion are declared inside the loop, so each callback keeps the
            // values of its own iteration.
            SingletonGameObject<GameDataTransactionManager>.Instance.FetchRemoteFile(fileName, FileExtension, (transactionResult) => OnDataLoaded(dataId, requestedVersion, transactionResult));
        }

        // Every pending id was recorded before this point, so when all ids were served locally
        // HandleDataLoaded runs here; otherwise the last successful remote callback triggers it.
        CheckAllDataLoaded();
    }

    //Async callback
    private void OnDataLoaded(int requestedId, string requestedVersion, TransactionResult result)
    {
        if (!result.Successful)
        {

            // A 403 on an experiment file retries the plain file name once; a failed retry is
            // reported as an error.
            if (result.StatusCode == 403 && _experimentSuffixById.ContainsKey(requestedId))
            {
                // if this was an experiment and missing a suffix we try again without it
                string fileName = GetDataFilename(requestedId);
                // The retry requests the plain name but keeps the same id and requested version
                // for the handler.
                SingletonGameObject<GameDataTransactionManager>.Instance.FetchRemoteFile(fileName, FileExtension, (transactionResult) => OnPlainDataLoaded(requestedId, requestedVersion, transactionResult));
            }
            else
            {
                // A failed id stays in _pendingDataVersionById, so CheckAllDataLoaded does not
                // reach HandleDataLoaded for this load.
                DebugLog.LogError("Error fetching versionable data: " + requestedId + " " + result.StatusCode + " " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("VersionableDataManager OnDataLoaded"));
            }

            return;
        }

        DebugLogIfVerbose("Data loaded:" + DataTypeName + " " + result.StatusCode + " " + requestedId + " " + requestedVersion + " exp:" + GetExperimentSuffixForID(requestedId) + " " + result.Data);
        
        // Remote data is stored raw and written to the cache before the pending check, so the last
        // file to arrive completes the load.
        OnDataLoaded(requestedId, result.Data, requestedVersion, true);
        CheckAllDataLoaded();
    }

    //Async callback for the plain file requested after an experiment file was refused
    private void OnPlainDataLoaded(int requestedId, string requestedVersion, TransactionResult result)
    {
        if (!result.Successful)
        {
            DebugLog.LogError("Error fetching versionable data: " + requestedId + " " + result.StatusCode + " " + result.Data);
            Events.Instance.Raise(new TransactionErrorEvent("VersionableDataManager OnDataLoaded"));
            return;
        }

        // Success goes through the shared handler, which caches the plain data under the
        // experiment's cache file name, since that name is built with the id's suffix.
        OnDataLoaded(requestedId, requestedVersion, result);
    }

    private void OnDataLoaded(int dataId, string jsonInput, string requestedDataVersion, bool saveToCache)
    {
        // The id leaves the pending set before the empty check, so an empty response still counts
        // as loaded even though nothing is stored.
        if (_pendingDataVersionById.ContainsKey(dataId))
        {
            _pendingDataVersionById.Remove(dataId);
        }

        if (string.IsNullOrEmpty(jsonInput))
        {
            DebugLog.LogWarning("Empty versionable data: " + dataId);
            //No need to save empty data
            return;
        }

        string version = requestedDataVersion;
        
        //Cache data
        CachedFileJsonSchema cachedData = new CachedFileJsonSchema() { version = version, data = jsonInput };

        if (_rawDataById.ContainsKey(dataId))
        {
            DebugLog.LogWarning("Duplicate registering of data: " + dataId + " " + GetDataName());
        }

        // A second load for the same id replaces the first raw copy after the warning.
        _rawDataById[dataId] = cachedData;

        // Only remote loads with a non-empty version are cached, as version-plus-data JSON that
        // ParseVersionData reads back on the next load.
        if (!string.IsNullOrEmpty(version) && saveToCache)
        {
            string cachedJson = JsonConvert.SerializeObject(cachedData);
            DebugLogIfVerbose("Saving cached data to file: " + GetCachedDataFilename(dataId) + " " + cachedJson);
            FileStorage.SaveDataToCache<string>(GetCachedDataFilename(dataId), cachedJson);
        }
    }

    /// <summary>
    /// Builds a fresh object carrying the id and version, lets the subclass fill it, and stores it
    /// only on success, replacing any earlier object for the id; on failure it logs and returns
    /// default.
    /// </summary>
    public DataType ParseData(int dataId, string version, string jsonInput)
    {
        DebugLogIfVerbose(DataTypeName + " processing versionable:version " + dataId + ":" + version + " " + jsonInput);

        DataType dataObj = new DataType() { DataId = dataId, Version = version };

        // Passed by ref, so the subclass may fill the object or replace it; a null result counts
        // as failure.
        bool parseSuccessful = ParseDataIntoObject(jsonInput, ref dataObj);

        if (!parseSuccessful || dataObj == null)
        {
            DebugLog.LogError("Failed to parse data object: " + dataId + " " + GetDataName() + " " + jsonInput);
            return default(DataType);
        }

        _dataById[dataId] = dataObj;
        return dataObj;
    }

    #endregion

    protected abstract bool ParseDataIntoObject(string data, ref DataType dataObjectToFill);

    private void CheckAllDataLoaded()
    {
        bool allDataLoaded = _pendingDataVersionById.Count == 0;
        
        if (allDataLoaded)
        {
            HandleDataLoaded();
        }
    }

    protected abstract void HandleDataLoaded();

    #region Local Data File paths and names

    protected void DebugLogIfVerbose(string log)
    {
        if (VerboseLog)
        {
        }
    }

    /// <summary>
    /// Name building, for example: with GetDataPath "Data/" and GetDataName "Levels", id 12 with
    /// experiment "b" gives "Data/Levels12_b", the manifest is "Data/LevelsHashes", and the cache
    /// file is persistentDataPath + "/GameCaching/Levels12_b.bytes".
    /// </summary>
    protected string GetDataFilenameBase()
    {
        return GetDataPath() + GetDataName();
    }

    protected string GetCacheDataFilenameBase()
    {
        return "/GameCaching/" + GetDataName();
    }

    protected string GetVersionDataFilename()
    {
        return GetDataFilenameBase() + VersionFileSuffix;
    }

    protected string GetBundledVersionDataFilename()
    {
        // The bundled and remote manifests share one name; Resources.Load takes it without an
        // extension.
        return GetVersionDataFilename();
    }

    protected string GetDataFilename(int dataId)
    {
        return GetDataFilenameBase() + dataId;
    }

    private string GetExperimentSuffixForID(int id)
    {
        if (_experimentSuffixById == null)
        {
            DebugLog.LogError("Experiment data should be fetched before getting suffix");
            return string.Empty;
        }

        if (_experimentSuffixById.ContainsKey(id))
        {
            DebugLogIfVerbose("Found experiment for id: " + DataTypeName + " " + id + _experimentSuffixById[id]);
            return _experimentSuffixById[id];
        }

        return string.Empty;
    }

    protected string GetDataFilenameForCurrentExperiment(int dataId)
    {
        return GetDataFilename(dataId) + GetExperimentSuffixForID(dataId);
    }

    protected string GetBundledDataFilename(int dataId)
    {
        return GetDataFilenameForCurrentExperiment(dataId);
    }

    private string GetCachedDataFilename(int dataId)
    {
        return Application.persistentDataPath + GetCacheDataFilenameBase() + dataId + GetExperimentSuffixForID(dataId) + "." + FileExtension;
    }

    private string FileExtension { get { return "bytes"; } }
    private string VersionFileSuffix { get { return "Hashes"; } }

    protected abstract string GetDataName();
    protected abstract string GetDataPath();

    /// <summary>
    /// Starts the load; OnVersionDataLoaded continues it when the response arrives.
    /// </summary>
    protected void FetchRemoteVersionData()
    {
        //Every file gets loaded at init time, no need of tracking the pending transactions
        SingletonGameObject<GameDataTransactionManager>.Instance.FetchRemoteFile(GetVersionDataFilename(), FileExtension, OnVersionDataLoaded);
    }

    #endregion

    /// <summary>
    /// Returns the MD5 digest of the file's bytes as Base64 rather than hex; the file is read as a
    /// stream and closed on return.
    /// </summary>
    private string CalculateMD5ForFile(string filePath)
    {
        using (MD5 md5 = MD5.Create())
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return System.Convert.ToBase64String(md5.ComputeHash(stream));
            }
        }
    }
}
