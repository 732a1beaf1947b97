using System.Collections.Generic;
using EvtaTix.Store;

/// <summary>
/// One region of the map, read from its region file: the scene it plays in, its markers (levels,
/// buildables and exits, each unlocked by the marker it depends on) and its quests. Progress
/// questions are answered from the player's data.
/// </summary>
public class RegionData : IVersionableData
{
    public enum RegionTypeEnum
    {
        Normal,
        GuildEvent,
        LadderEvent
    }

    public RegionData()
    {
        MarkerDataById = new Dictionary<int, RegionMarkerData>();
        Quests = new List<RegionQuestData>();
    }

    public int DataId { get; set; }
    public string Version { get; set; }

    public bool Enabled { get; set; }
    public string SceneName { get; set; }
    public bool DownloadUIBundle { get; set; }
    public bool DownloadFTUEBundle { get; set; }
    public RegionTypeEnum RegionType { get; set; }
    public string EventRewardToShow { get; set; }
    public string EventTokenId { get; set; }
    public int MinClientVersion { get; set; }
    public string[] TopScreens { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Details { get; set; }

    public Dictionary<int, RegionMarkerData> MarkerDataById { get; private set; }

    /// <summary>
    /// The marker with no dependency; set when the region data is verified.
    /// </summary>
    public RegionMarkerData StartingMarker { get; set; }

    public List<RegionQuestData> Quests { get; private set; }

    public bool IsGuildEvent { get { return RegionType == RegionTypeEnum.GuildEvent; } }

    public bool IsLadderEvent { get { return RegionType == RegionTypeEnum.LadderEvent; } }

    /// <summary>
    /// Event regions are entered through their event, not travelled to on the map.
    /// </summary>
    public bool IsTravelable { get { return RegionType == RegionTypeEnum.Normal; } }

    public RegionMarkerData GetRegionMarkerData(int markerId)
    {
        RegionMarkerData markerData;
        MarkerDataById.TryGetValue(markerId, out markerData);
        return markerData;
    }

    /// <summary>
    /// A marker is unlocked when the marker it depends on is completed; the starting marker always
    /// is.
    /// </summary>
    public bool IsMarkerDependencyMet(int markerId)
    {
        RegionMarkerData markerData = GetRegionMarkerData(markerId);
        if (markerData == null)
        {
            return false;
        }

        if (markerData.DependsOnMarkerId == 0 || SingletonGameObject<PlayerPersistenceManager>.Instance.DebugUnlockAllLevels)
        {
            return true;
        }

        return IsMarkerCompleted(GetRegionMarkerData(markerData.DependsOnMarkerId));
    }

    /// <summary>
    /// A level is completed once won, a buildable once owned, an exit once it is unlocked.
    /// </summary>
    public bool IsMarkerCompleted(RegionMarkerData markerData)
    {
        if (markerData == null)
        {
            return false;
        }

        PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
        if (markerData is LevelMarkerData)
        {
            return player.HasPlayerCompletedLevel(((LevelMarkerData)markerData).LevelId);
        }

        if (markerData is BuildableMarkerData)
        {
            return player.DoesPlayerOwnBuildable(((BuildableMarkerData)markerData).BuildableItemName);
        }

        return IsMarkerDependencyMet(markerData.MarkerId);
    }

    public bool IsLevelAtMarkerCompletedAtDifficulty(int markerId, int difficulty)
    {
        LevelMarkerData levelMarkerData = GetRegionMarkerData(markerId) as LevelMarkerData;
        return levelMarkerData != null
            && SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(levelMarkerData.LevelId, difficulty);
    }

    /// <summary>
    /// The furthest marker along the path that is unlocked and not yet completed, where the player
    /// goes next; null once every marker is completed.
    /// </summary>
    public RegionMarkerData GetHighestIncompleteUnlockedMarker()
    {
        RegionMarkerData highest = null;
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            if (!IsMarkerDependencyMet(markerData.MarkerId) || IsMarkerCompleted(markerData))
            {
                continue;
            }

            if (highest == null || markerData.Order > highest.Order)
            {
                highest = markerData;
            }
        }

        return highest;
    }

    public LevelMarkerData GetHighestCompletedLevel()
    {
        LevelMarkerData highest = null;
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            LevelMarkerData levelMarkerData = markerData as LevelMarkerData;
            if (levelMarkerData == null || !IsMarkerCompleted(levelMarkerData))
            {
                continue;
            }

            if (highest == null || levelMarkerData.Order > highest.Order)
            {
                highest = levelMarkerData;
            }
        }

        return highest;
    }

    /// <summary>
    /// The furthest unlocked buildable; with includeOwned false only one not built yet.
    /// </summary>
    public BuildableMarkerData GetHighestUnlockedBuildable(bool includeOwned)
    {
        BuildableMarkerData highest = null;
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            BuildableMarkerData buildableMarkerData = markerData as BuildableMarkerData;
            if (buildableMarkerData == null || !IsMarkerDependencyMet(buildableMarkerData.MarkerId))
            {
                continue;
            }

            if (!includeOwned && IsMarkerCompleted(buildableMarkerData))
            {
                continue;
            }

            if (highest == null || buildableMarkerData.Order > highest.Order)
            {
                highest = buildableMarkerData;
            }
        }

        return highest;
    }

    /// <summary>
    /// The first unlocked level, in path order, whose reward bundle at some difficulty grants the
    /// item.
    /// </summary>
    public RegionMarkerData GetNextAvailableLevelMarkerForReward(string itemId)
    {
        LevelMarkerData found = null;
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            LevelMarkerData levelMarkerData = markerData as LevelMarkerData;
            if (levelMarkerData == null || !IsMarkerDependencyMet(levelMarkerData.MarkerId))
            {
                continue;
            }

            if (found != null && found.Order <= levelMarkerData.Order)
            {
                continue;
            }

            for (int difficulty = 1; difficulty <= EvtaTix.Constants.Constants.DifficultyLevelCount; difficulty++)
            {
                BundleInfo bundle = GameStoreData.Instance.GetBundleInfo(GameStoreUtils.GetBundleIdForLevelReward(levelMarkerData.LevelId, difficulty));
                if (bundle != null && bundle.RewardMap != null && bundle.RewardMap.ContainsKey(itemId))
                {
                    found = levelMarkerData;
                    break;
                }
            }
        }

        return found;
    }

    public LevelMarkerData GetMarkerDataForLevelId(int levelId)
    {
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            LevelMarkerData levelMarkerData = markerData as LevelMarkerData;
            if (levelMarkerData != null && levelMarkerData.LevelId == levelId)
            {
                return levelMarkerData;
            }
        }

        return null;
    }

    public LevelMarkerData GetMarkerDataForLevelDisplayNumber(int displayNumber)
    {
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            LevelMarkerData levelMarkerData = markerData as LevelMarkerData;
            if (levelMarkerData != null && levelMarkerData.DisplayNumber == displayNumber)
            {
                return levelMarkerData;
            }
        }

        return null;
    }

    /// <summary>
    /// The region's level markers in path order.
    /// </summary>
    public List<LevelMarkerData> GetAllLevelMarkerData()
    {
        List<LevelMarkerData> levels = new List<LevelMarkerData>();
        foreach (RegionMarkerData markerData in MarkerDataById.Values)
        {
            LevelMarkerData levelMarkerData = markerData as LevelMarkerData;
            if (levelMarkerData != null)
            {
                levels.Add(levelMarkerData);
            }
        }

        levels.Sort((a, b) => a.Order.CompareTo(b.Order));
        return levels;
    }

    /// <summary>
    /// The sequence the level's marker plays once when the level loads; empty for none.
    /// </summary>
    public string GetOneTimeLevelSequenceForLevelId(int levelId)
    {
        LevelMarkerData levelMarkerData = GetMarkerDataForLevelId(levelId);
        return levelMarkerData != null ? levelMarkerData.OneTimeLevelSequenceId : string.Empty;
    }

    public LevelMarkerData GetMarkerDataForMarkerID(int markerId)
    {
        return GetRegionMarkerData(markerId) as LevelMarkerData;
    }

    public int GetDisplayNumberForLevelId(int levelId)
    {
        LevelMarkerData levelMarkerData = GetMarkerDataForLevelId(levelId);
        return levelMarkerData != null ? levelMarkerData.DisplayNumber : 0;
    }

    /// <summary>
    /// The level's display number when winning it sends a fly-by notification, else 0.
    /// </summary>
    public int GetFlyByNotificationNumberForLevelId(int levelId)
    {
        LevelMarkerData levelMarkerData = GetMarkerDataForLevelId(levelId);
        return levelMarkerData != null && levelMarkerData.TriggersFlyByNotification ? levelMarkerData.DisplayNumber : 0;
    }
}
