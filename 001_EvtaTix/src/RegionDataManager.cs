/*
 * Turns region JSON into RegionData objects, each holding its markers and quests, and checks and
 * links them once all data is in. ParseDataIntoObject fills each RegionData and records enabled
 * regions whose scene is not cached yet. HandleDataLoaded then runs VerifyData, which attaches
 * each marker to its parent, picks the starting marker and numbers markers by depth.
 * RegionDataUpdatedEvent is raised only after loading has finished and every recorded region's
 * scene manifest has arrived, in whichever order those happen. The other methods query the loaded
 * regions, and CalculateHighestUnlockedRegionId walks met exit markers from region 1 and caches
 * the result.
 */
using System.Collections.Generic;
using System.Linq;
using DataSchema;
using Newtonsoft.Json;
using EvtaTix.Store;
using EvtaTix.Utilities;
using Cymetec;

public class RegionDataManager : VersionableDataManager<RegionData>
{
    /// <summary>
    /// Cached by CalculateHighestUnlockedRegionId; it is 0 until that runs, and it is set to 0 when
    /// no region data exists.
    /// </summary>
    int _highestUnlockedRegionId;
    /// <summary>
    /// Ids of enabled regions whose downloadable scene was not cached at parse time;
    /// RegionDataUpdatedEvent waits until this list is empty.
    /// </summary>
    List<int> _regionIdsPendingManifestDownload;
    /// <summary>
    /// Set only after VerifyData has run, so manifest events that arrive earlier cannot raise
    /// RegionDataUpdatedEvent too soon.
    /// </summary>
    bool _allDataLoaded;

    public RegionDataManager()
    {
        _regionIdsPendingManifestDownload = new List<int>();
        // Manifests can arrive before or after loading finishes. This handler and HandleDataLoaded
        // both end in CheckAllSceneManifestsDownloaded, so the update fires when the later of the
        // two is done.
        Events.Instance.AddListener<SceneManifestDownloadedEvent>(OnSceneManifestDownloaded);
    }

    protected override string GetDataName()
    {
        return "Region";
    }

    protected override string GetDataPath()
    {
        return "Regions/";
    }

    protected override void HandleDataLoaded()
    {
        // Verification comes before the flag is set, so listeners of RegionDataUpdatedEvent see
        // linked markers, a starting marker and computed Order values.
        VerifyData();

        _allDataLoaded = true;
        CheckAllSceneManifestsDownloaded();
    }

    void OnSceneManifestDownloaded(SceneManifestDownloadedEvent msg)
    {
        int regionId = msg.Bundle.RegionId;
        // A manifest for a region that is not pending, or was already removed, is ignored, so a
        // repeated event cannot raise the update a second time.
        if (!_regionIdsPendingManifestDownload.Contains(regionId))
        {
            return;
        }

        _regionIdsPendingManifestDownload.Remove(regionId);
        CheckAllSceneManifestsDownloaded();
    }

    /// <summary>
    /// Example: with two regions pending when loading ends, this returns early twice and raises the
    /// event on the second manifest.
    /// </summary>
    void CheckAllSceneManifestsDownloaded()
    {
        if (!_allDataLoaded)
        {
            return;
        }

        if (_regionIdsPendingManifestDownload.Count > 0)
        {
            return;
        }

        Events.Instance.Raise(new RegionDataUpdatedEvent());
    }

    /// <summary>
    /// Logs each problem and continues without rejecting any region. Besides checking, it changes
    /// each region by choosing StartingMarker, filling DependentMarkers and setting Order.
    /// </summary>
    void VerifyData()
    {
        // verify all raw data parsed
        foreach (int id in GetAllRawDataIds())
        {
            RegionData data = GetDataById(id);
            if (data == null)
            {
                DebugLog.LogError("Could not verify data :" + id);
            }
        }

        // verify each actual data entry
        if (GetDataCount() == 0)
        {
            DebugLog.LogError("Region data empty");
            return;
        }
        foreach (int id in GetAllDataIds())
        {
            RegionData regionData = GetDataById(id);
            if (regionData == null)
            {
                DebugLog.LogError("Bad data in region data: not found Region file for ID " + id);
                continue;
            }
            // The id a region is stored under must match its own DataId; a mismatched region is
            // skipped, so its markers stay unlinked and unordered.
            if (regionData.DataId != id)
            {
                DebugLog.LogError("Bad data in region data: expected id to be " + id + " but it was " + regionData.DataId);
                continue;
            }

            // do some validation on this other stuff we just read
            regionData.StartingMarker = null;
            // Each marker names one parent through DependsOnMarkerId, where 0 means none. This
            // pass adds every marker to its parent's DependentMarkers, which turns the flat map
            // into a tree rooted at StartingMarker.
            foreach (RegionMarkerData markerData in regionData.MarkerDataById.Values)
            {
                if (markerData.DependsOnMarkerId == 0)
                {
                    // The first parentless marker enumerated becomes the start; any later
                    // parentless marker is only logged, is attached nowhere and gets no Order.
                    if (regionData.StartingMarker == null)
                    {
                        regionData.StartingMarker = markerData;
                    }
                    else
                    {
                        DebugLog.LogError("Region with ID: " + id + " has more than one marker with no dependencies: " + regionData.StartingMarker.MarkerId + " and " + markerData.MarkerId);
                    }
                    continue;
                }

                // A marker whose parent id is absent from this region stays out of the tree and
                // receives no Order.
                if (!regionData.MarkerDataById.ContainsKey(markerData.DependsOnMarkerId))
                {
                    DebugLog.LogError("Bad data: region marker specifies dependency marker that's not present. Region: " + id + " marker: " + markerData.MarkerId + " dependency: " + markerData.DependsOnMarkerId);
                    continue;
                }

                // if we've made it here, the dependency checks out
                regionData.MarkerDataById[markerData.DependsOnMarkerId].DependentMarkers.Add(markerData);
            }
            // An empty marker map is allowed; only a region that has markers but no root is an
            // error.
            if (regionData.MarkerDataById.Count > 0 && regionData.StartingMarker == null)
            {
                DebugLog.LogError("Region with ID: " + id + " does not define marker with no dependencies");
            }
            if (regionData.StartingMarker != null && regionData.StartingMarker.DependentMarkers.Count == 0)
            {
                DebugLog.LogError("Region with ID: " + id + " specifies starting marker but no dependents of it");
            }

            // verify that markers defined in quests actually exist in this region according to the data
            foreach (RegionQuestData questData in regionData.Quests)
            {
                // Buildable quest references only raise a warning, level quest references raise
                // errors, and no quest is removed in either case. CanBeCompleted in both quest
                // types looks these ids up with the dictionary indexer.
                if (questData is RegionBuildableQuestData)
                {
                    RegionBuildableQuestData buildableQuestData = questData as RegionBuildableQuestData;
                    foreach (int markerId in buildableQuestData.BuildableMarkerIds)
                    {
                        if (!regionData.MarkerDataById.ContainsKey(markerId))
                        {
                            DebugLog.LogWarning("Buildable quest definition references marker that is not defined in same region: " + id + " " + buildableQuestData.QuestId);
                        }
                    }
                }
                else if (questData is RegionLevelQuestData)
                {
                    RegionLevelQuestData levelQuestData = questData as RegionLevelQuestData;
                    foreach (int markerId in levelQuestData.LevelMarkerIds)
                    {
                        if (!regionData.MarkerDataById.ContainsKey(markerId))
                        {
                            DebugLog.LogError("Level quest definition references marker that is not defined in same region: " + id + " " + levelQuestData.QuestId + " " + markerId);
                            continue;
                        }
                        // The marker must also be a LevelMarkerData, because RegionLevelQuestData
                        // reads LevelId from it.
                        if (!(regionData.MarkerDataById[markerId] is LevelMarkerData))
                        {
                            DebugLog.LogError("Level quest definition references marker that is not defined as a Level marker: " + id + " " + levelQuestData.QuestId + " " + markerId);
                        }
                    }
                }
            }

            if (regionData.StartingMarker != null)
            {
                // Example: with root A, B and D depending on A, and C depending on B, the orders
                // are A=1, B=2, D=2, C=3.
                SetMarkerOrderRecursive(regionData.StartingMarker, 1);
            }
        }
    }

    /// <summary>
    /// Order is the marker's depth in the dependency tree. Each marker has a single parent, so a
    /// walk from the root never revisits a marker and the recursion ends; markers that hang off a
    /// cycle are never reached from the root.
    /// </summary>
    void SetMarkerOrderRecursive(RegionMarkerData markerData, int order)
    {
        markerData.Order = order;
        foreach (RegionMarkerData dependent in markerData.DependentMarkers)
        {
            SetMarkerOrderRecursive(dependent, order + 1);
        }
    }

    /// <summary>
    /// Empty input is the only case that returns false; a missing scene name and bad markers or
    /// quests are logged or skipped, and the method still returns true.
    /// </summary>
    protected override bool ParseDataIntoObject(string jsonInput, ref RegionData regionData)
    {
        if (string.IsNullOrEmpty(jsonInput))
        {
            return false;
        }

        // These values only give DeserializeAnonymousType the type of each field; a field absent
        // from the JSON comes back as its type's default, not as the value written here.
        var schema = new
        {
            enabled = false, 
            downloadUIBundle = false,
            downloadFTUEBundle = false,
            topScreens = new string[0], 
            sceneName = string.Empty, 
            minClientVersion = int.MinValue,
            markers = new Dictionary<string, RegionMarkerData.JsonSchema>(), 
            quests = new Dictionary<string, RegionQuestData.JsonSchema>(),
            name = string.Empty,
            description = string.Empty,
            details = string.Empty,
            regionType = RegionData.RegionTypeEnum.Normal,
            eventRewardToShow = string.Empty,
            eventToken = string.Empty,
            versionId = int.MinValue
        };

        var node = JsonConvert.DeserializeAnonymousType(jsonInput, schema);

        regionData.Enabled = node.enabled;
        regionData.SceneName = node.sceneName;

        if (string.IsNullOrEmpty(regionData.SceneName))
        {
            DebugLog.LogError("Region does not define scene name. " + jsonInput);            
        }
        regionData.DownloadUIBundle = node.downloadUIBundle;
        regionData.DownloadFTUEBundle = node.downloadFTUEBundle;
        regionData.RegionType = node.regionType;
        regionData.EventRewardToShow = node.eventRewardToShow;
        regionData.EventTokenId = node.eventToken;
        regionData.MinClientVersion = node.minClientVersion;
        regionData.TopScreens = node.topScreens;
        
        // Name, description and details are only overwritten by non-empty JSON values, so any
        // values already on regionData are kept otherwise.
        if (!string.IsNullOrEmpty(node.name))
        {
            regionData.Name = node.name;
        }
        if (!string.IsNullOrEmpty(node.description))
        {
            regionData.Description = node.description;
        }
        if (!string.IsNullOrEmpty(node.details))
        {
            regionData.Details = node.details;
        }

        // parse marker entries
        foreach (KeyValuePair<string, RegionMarkerData.JsonSchema> markerEntryKvp in node.markers)
        {
            // Parse returns null for a non-numeric key or for a node of no marker kind, and such
            // markers are dropped. Keys that parse to the same id overwrite each other, e.g. "5"
            // and "05" both become id 5 and the later one stays.
            RegionMarkerData markerData = RegionMarkerData.Parse(markerEntryKvp.Key, markerEntryKvp.Value);
            if (markerData == null)
            {
                DebugLog.LogError("Error parsing marker entry " + markerEntryKvp.Key + " " + markerEntryKvp.Value);
                continue;
            }
            regionData.MarkerDataById[markerData.MarkerId] = markerData;
        }

        // parse quest entries
        if (node.quests != null)
        {
            foreach (KeyValuePair<string, RegionQuestData.JsonSchema> questEntryKvp in node.quests)
            {
                // Null means Parse rejected the quest, including a quest already past its
                // expiration; it is skipped here without a log.
                RegionQuestData questData = RegionQuestData.Parse(questEntryKvp.Key, questEntryKvp.Value);
                if (questData == null)
                {
                    continue;
                }
                // The owning region's DataId replaces any regionId from the quest JSON, so
                // RegionQuestData.RegionData resolves to this region; DataId must already be set
                // on regionData at this point.
                questData.RegionId = regionData.DataId;
                regionData.Quests.Add(questData);
            }
        }

        // Only enabled regions are registered with the scene manager, and only when that singleton
        // exists.
        if (regionData.Enabled && SingletonGameObject<GameSceneManager>.Exists)
        {
            SingletonGameObject<GameSceneManager>.Instance.RegisterMapScene(regionData);

            // verify we have manifest if downloadable
            if (!SingletonGameObject<GameSceneManager>.Instance.IsDownloadableSceneCached(regionData.SceneName))
            {
                // Each id added here holds back RegionDataUpdatedEvent until a
                // SceneManifestDownloadedEvent for that region arrives.
                _regionIdsPendingManifestDownload.Add(regionData.DataId);
            }
        }

        return true;
    }

    public RegionMarkerData GetRegionMarkerData(int regionId, int markerId)
    {
        RegionData regionData = GetDataById(regionId);
        if (regionData == null)
        {
            DebugLog.LogWarning("Could not find region data with id " + regionId);
            return null;
        }

        return regionData.GetRegionMarkerData(markerId);
    }

    /// <summary>
    /// Scans regions in GetAllDataIds order and stops at the first one whose markers contain the
    /// level; both outputs stay null when no region does.
    /// </summary>
    public void GetRegionAndMarkerDataForLevelId(int levelId, out RegionData regionData, out LevelMarkerData levelMarkerData)
    {
        regionData = null;
        levelMarkerData = null;

        foreach(int dataID in GetAllDataIds())
        {
            RegionData curRegionData = GetDataById(dataID);
            LevelMarkerData curMarker = curRegionData.GetMarkerDataForLevelId(levelId);
            if(curMarker != null)
            {
                regionData = curRegionData;
                levelMarkerData = curMarker;
                return;
            }
        }

        DebugLog.LogWarning("Could not find marker entry for levelId: " + levelId);
    }

    //Want Level Marker Data from Display Number and RegionId
    public void GetMarkerDataForDisplayNumber(int displayNumber, int regionID, out LevelMarkerData levelMarkerData)
    {
        // Unlike the cross-region lookups, this searches only the given region; the output stays
        // null, with a warning, when no marker there has the display number.
        levelMarkerData = null;

        RegionData curRegionData = GetDataById(regionID);
        LevelMarkerData curMarker = curRegionData.GetMarkerDataForLevelDisplayNumber(displayNumber);
        if (curMarker != null)
        {
            levelMarkerData = curMarker;
            return;
        }
        
        DebugLog.LogWarning("Could not find marker entry for displayNumber: " + displayNumber);
    }

    //Want Level Marker Data from markerID and RegionId
    public void GetMarkerDataForMarkerID(int markerID, int regionID, out LevelMarkerData levelMarkerData)
    {
        // The output stays null, with a warning, when the region's lookup returns null for this
        // marker id.
        levelMarkerData = null;

        RegionData curRegionData = GetDataById(regionID);
        LevelMarkerData curMarker = curRegionData.GetMarkerDataForMarkerID(markerID);
        if (curMarker != null)
        {
            levelMarkerData = curMarker;
            return;
        }

        DebugLog.LogWarning("Could not find marker entry for markerID: " + markerID);
    }

    /// <summary>
    /// The match comes from the first region in GetAllDataIds order, so a display number used in
    /// several regions resolves to the earliest one.
    /// </summary>
    public void GetRegionAndMarkerDataForLevelDisplayNumber(int displayNumber, out RegionData regionData, out LevelMarkerData levelMarkerData)
    {
        regionData = null;
        levelMarkerData = null;

        foreach (int dataID in GetAllDataIds())
        {
            RegionData curRegionData = GetDataById(dataID);
            LevelMarkerData curMarker = curRegionData.GetMarkerDataForLevelDisplayNumber(displayNumber);
            if (curMarker != null)
            {
                regionData = curRegionData;
                levelMarkerData = curMarker;
                return;
            }
        }

        DebugLog.LogWarning("Could not find marker entry for level display number: " + displayNumber);
    }

    public bool IsMarkerDependencyMet(int regionId, int markerId)
    {
        // 0 as a marker ID or region ID means invalid
        if (markerId == 0 || regionId == 0)
        {
            return false;
        }

        RegionData regionData = GetDataById(regionId);
        if (regionData == null)
        {
            DebugLog.LogError("Region id not found in data: " + regionId);
            return false;
        }

        return regionData.IsMarkerDependencyMet(markerId);
    }

    public int GetHighestUnlockedRegionId()
    {
        return _highestUnlockedRegionId;
    }

    /// <summary>
    /// Walks from region 1. Each probed region that exists, is enabled and is allowed by the client
    /// build becomes the new highest, and its exit markers choose the next probe. Any exit whose
    /// dependency is not met stops the walk. If several exits are met, the last one enumerated that
    /// does not lead back sets the probe. Example: region 1 has a met exit to 2, and region 2 has a
    /// met exit back to 1 and an unmet exit to 3; the result is 2.
    /// </summary>
    public void CalculateHighestUnlockedRegionId()
    {
        // basically we start at region 1 and walk the chain of "exit" markers that are unlocked
        if (GetDataCount() == 0)
        {
            _highestUnlockedRegionId = 0;
        }
        else
        {
            // The value starts at 1 before region 1 is checked, so a missing or disabled region 1
            // still gives 1.
            int newHighestUnlockdRegionId = 1;
            // walk the chain of any exit markers we've completed
            int regionIdProbe = newHighestUnlockdRegionId;
            RegionData regionData;
            // Holds the regions already visited. The loop ends when the next probe is one of them,
            // which also covers a region with no usable exit, because the probe then stays on that
            // region.
            List<int> checkedRegions = new List<int>();
            // using a guard against recursion bugs here
            bool stillUnlocking = true;

            do
            {
                // Holds the region visited before this one, so an exit that points straight back
                // to it is not followed.
                int lastRegionId = newHighestUnlockdRegionId;

                regionData = GetDataById(regionIdProbe);
                if (regionData == null || !regionData.Enabled)
                {
                    break;
                }
                // A region that needs a newer client build than this one stops the walk before it
                // is counted.
                if (regionData.MinClientVersion > SingletonGameObject<GameManager>.Instance.ClientBuildNumber)
                {
                    break;
                }
                
                newHighestUnlockdRegionId = regionIdProbe;
                checkedRegions.Add(newHighestUnlockdRegionId);

                foreach (var kvp in regionData.MarkerDataById)
                {
                    var markerData = kvp.Value;
                    if (!(markerData is ExitMarkerData))
                    {
                        continue;
                    }

                    var exitMarker = (ExitMarkerData)markerData;
                    if (!IsMarkerDependencyMet(newHighestUnlockdRegionId, markerData.MarkerId))
                    {
                        stillUnlocking = false;
                        break;
                    }

                    // don't go back to the region we were just at!
                    if (exitMarker.TargetRegionId != lastRegionId)
                    {
                        regionIdProbe = exitMarker.TargetRegionId;
                    }
                }
            }
            while (stillUnlocking && !checkedRegions.Contains(regionIdProbe));

            int oldHighestRegionId = _highestUnlockedRegionId;
            _highestUnlockedRegionId = newHighestUnlockdRegionId;

            // The event and the analytics property are sent only when the cached value changes, so
            // repeated calls with unchanged progress send nothing.
            if (_highestUnlockedRegionId != oldHighestRegionId)
            {
                Events.Instance.Raise(new RegionDataHighestUnlockRegionEvent(newHighestUnlockdRegionId));
                AnalyticsService.Instance.SetDeviceProperty("max_region_id", newHighestUnlockdRegionId);
            }
        }
    }

    /// <summary>
    /// Reads the cached region id, so CalculateHighestUnlockedRegionId must have run first. When
    /// that region has no completed level, it falls back to the region whose id is one lower, and
    /// only by one step; if that region also has none, null is returned.
    /// </summary>
    public LevelMarkerData GetHighestCompletedLevel()
    {
        LevelMarkerData levelMarkerData = GetDataById(_highestUnlockedRegionId).GetHighestCompletedLevel();
        if (levelMarkerData == null)
        {
            // if this is 1st region, you had no completed levels
            if (_highestUnlockedRegionId == 1)
            {
                return null;
            }

            // if this is not 1st region, get the highest completed level from previous region
            if (_highestUnlockedRegionId > 1)
            {
                levelMarkerData = GetDataById(_highestUnlockedRegionId - 1).GetHighestCompletedLevel();
            }
        }

        return levelMarkerData;
    }

    //Want Region Data given Scene URL
    public RegionData GetRegionDataWithSceneName(string sceneName)
    {
        // Compares scene names with exact string equality and returns the first match in
        // GetAllDataIds order, or null.
        foreach (int regionId in GetAllDataIds())
        {
            RegionData data = GetDataById(regionId);
            if(data.SceneName == sceneName)
            {
                return data;
            }
        }

        return null;
    }

    public List<int> GetEnabledDataIds()
    {
        return GetAllDataIds().Where(i => GetDataById(i).Enabled).ToList();
    }

    public List<int> GetEnabledTravelableDataIds()
    {
        return GetAllDataIds().Where(i => GetDataById(i).Enabled && GetDataById(i).IsTravelable).ToList();
    }

    public int GetDisplayLevelNumber(int regionId, int levelId)
    {        
        // Looks the region up through the GameManager's RegionDataManager and returns 0 when no
        // region has that id.
        RegionData regionData = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(regionId);
        if (regionData == null)
        {
            return 0;
        }

        return regionData.GetDisplayNumberForLevelId(levelId);
    }
}
