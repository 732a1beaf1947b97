/*
 * Picks the quests offered to the player: for every unlocked, travelable region it takes at most
 * one quest from each of four categories (progression buildable, vanity buildable, required items,
 * level bracket), provided the quest's marker dependency is met, and wraps each as a CurrentQuest
 * with a target marker and progress. The GetFirstIncomplete finders and
 * GetNextRegionLevelQuestData apply the completion, claim and expiration filters, and the
 * GetMarkerIdForNextQuestStep overloads then choose where to send the player. That target is
 * usually a level that rewards a missing item, or the nearest reachable marker found by walking
 * DependsOnMarkerId links back. CalculateCurrentQuestCount runs the same finders only to count
 * claimable and in-progress quests, while CheckForQuestsAutoComplete marks quests complete and
 * raises events without granting rewards. Player progress comes from PlayerPersistenceManager and
 * item balances from GameStoreData.
 */
#region Using Statements
using EvtaTix.DataManagers;
using EvtaTix.LocalDataCache;
using EvtaTix.Store;
using EvtaTix.Utilities;
using System;
using System.Collections.Generic;
#endregion // Using Statements

public class QuestManager
{
	RegionDataManager _regionDataManager;
    RegionLevelQuestData _currentLevelChallengeQuest;

    /// <summary>
    /// Reads the region manager from the GameManager singleton, so GameManager must already hold it
    /// when a QuestManager is created.
    /// </summary>
    public QuestManager()
    {
        _regionDataManager = SingletonGameObject<GameManager>.Instance.RegionDataManager;
    }

    /// <summary>
    /// Both counters change only when CalculateCurrentQuestCount runs and stay stale until it is
    /// called again.
    /// </summary>
    public int UnClaimedCount
    {
        get;
        private set;
    }

    public int InProgressCount
    {
        get;
        private set;
    }

    // See: CurrentQuestCount UI component (this may not be a core and it is almost duplicate code from GetCurrentQuests)
    public void CalculateCurrentQuestCount()
    {
        List<RegionData> availableRegions = GetAvailableRegionList();
        // Counters are reset on each call so repeated calls recount from zero instead of
        // accumulating. Every quest found lands in exactly one counter because the two
        // CanBeClaimed checks are opposites; e.g. a region with a claimable progression quest and
        // an unfinished level quest adds 1 to each.
        this.UnClaimedCount = 0;
        this.InProgressCount = 0;
        foreach (RegionData regionData in availableRegions)
        {
            RegionBuildableQuestData buildableQuestData = GetFirstIncompleteBuildableQuestDependencyMet(regionData, CurrentQuest.Type.ProgressionBuildable);
            if (buildableQuestData != null)
            {
                if (!buildableQuestData.CanBeClaimed())
                {
                    this.InProgressCount += 1;
                }
                
                if (buildableQuestData.CanBeClaimed())
                {
                    this.UnClaimedCount += 1;
                }
            }

            buildableQuestData = GetFirstIncompleteBuildableQuestDependencyMet(regionData, CurrentQuest.Type.VanityBuildable);
            if (buildableQuestData != null)
            {
                if (!buildableQuestData.CanBeClaimed())
                {
                    this.InProgressCount += 1;
                }
                
                if (buildableQuestData.CanBeClaimed())
                {
                    this.UnClaimedCount += 1;
                }
            }

            RegionRequiredItemsQuestData requiredItemsQuestData = GetFirstIncompleteRequiredItemsQuestDependencyMet(regionData);
            if (requiredItemsQuestData != null)
            {
                if (!requiredItemsQuestData.CanBeClaimed())
                {
                    this.InProgressCount += 1;
                }
                
                if (requiredItemsQuestData.CanBeClaimed())
                {
                    this.UnClaimedCount += 1;
                }
            }

            int tempLevelMarkerId;
            // Only the returned quest matters here; the marker id is discarded.
            RegionLevelQuestData levelQuestData = GetNextRegionLevelQuestData(regionData, out tempLevelMarkerId);
            if (levelQuestData != null)
            {
                if (!levelQuestData.CanBeClaimed())
                {
                    this.InProgressCount += 1;
                }
                
                if (levelQuestData.CanBeClaimed())
                {
                    this.UnClaimedCount += 1;
                }
            }
        }
    }

    public List<CurrentQuest> GetCurrentQuests()
    {
        List<CurrentQuest> currentQuests = new List<CurrentQuest>();
        List<RegionData> availableRegions = GetAvailableRegionList();
        // Sort descending by id
        availableRegions.Sort((x, y) => { return (x.DataId > y.DataId) ? -1 : 1; });
        foreach (RegionData regionData in availableRegions)
        {
            CurrentQuest nextProgressionBuildableQuest = GetNextBuildableQuest(regionData, CurrentQuest.Type.ProgressionBuildable);
            if (nextProgressionBuildableQuest != null)
            {
                currentQuests.Add(nextProgressionBuildableQuest);
            }

            CurrentQuest nextVanityBuildableQuest = GetNextBuildableQuest(regionData, CurrentQuest.Type.VanityBuildable);
            if (nextVanityBuildableQuest != null)
            {
                currentQuests.Add(nextVanityBuildableQuest);
            }

            CurrentQuest nextItemsQuest = GetNextRequiredItemsQuest(regionData);
            if (nextItemsQuest != null)
            {
                currentQuests.Add(nextItemsQuest);
            }

            
            CurrentQuest nextLevelQuest = GetNextLevelBracketQuest(regionData);
            if (nextLevelQuest != null)
            {
                currentQuests.Add(nextLevelQuest);
            }
        }

        return currentQuests;
    }

	/// <summary>
	/// Searches only the current region from PlayerPersistenceManager and returns the first
	/// buildable quest in its Quests order that lists markerId, whatever its completion or claim
	/// state; null when none does.
	/// </summary>
	public RegionBuildableQuestData GetBuildableQuestDataByMarkerId(int markerId)
	{
		// Hack assuming it's the current region
		
		RegionData regionData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
		
		foreach (RegionQuestData questData in regionData.Quests)
		{
			RegionBuildableQuestData buildableQuest = questData as RegionBuildableQuestData;
			if (buildableQuest != null)
			{
				foreach (int buildableMarkerId in buildableQuest.BuildableMarkerIds)
				{
					if (buildableMarkerId == markerId)
					{
						return buildableQuest;
					}
				}
			}
		}
		
		return null;
	}

    /// <summary>
    /// Rebuilds the whole current quest list on each call, so it finds only quests currently
    /// offered; a claimed quest or one whose dependency is unmet gives null.
    /// </summary>
    public CurrentQuest GetCurrentQuestById(string questId)
    {
        List<CurrentQuest> currentQuests = GetCurrentQuests();
        foreach (CurrentQuest currentQuest in currentQuests)
        {
            if (currentQuest.QuestId == questId)
            {
                return currentQuest;
            }
        }

        return null;
    }

    public void CheckForQuestsAutoComplete(int regionId)
    {
        RegionData regionData = _regionDataManager.GetDataById(regionId);
        // Copies the region's quest list so that appending the level challenge quest leaves the
        // region data unchanged.
        List<RegionQuestData> questsToCheck = new List<RegionQuestData>(regionData.Quests);
        if (_currentLevelChallengeQuest != null)
        {
            questsToCheck.Add((RegionQuestData)_currentLevelChallengeQuest);
        }

        // A quest counts as newly completed only if the player has no completion record for it and
        // its own CanBeCompleted check passes.
        foreach (RegionQuestData questData in questsToCheck)
        {
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedQuest(questData.QuestId))
            {
                continue;
            }

            if (!questData.CanBeCompleted())
            {
                continue;
            }

            // Do not give reward here, let the player claim it from the UI
            SingletonGameObject<PlayerPersistenceManager>.Instance.ReportCompletedQuest(questData.QuestId);

            Events.Instance.Raise(new QuestCompletedEvent(questData.QuestId));
        }
    }

    /// <summary>
    /// Keeps enabled travelable regions whose id does not exceed the highest unlocked id, in the
    /// order the region manager lists them; e.g. enabled ids 1, 2, 3, 4 with highest unlocked 2
    /// give regions 1 and 2.
    /// </summary>
    private List<RegionData> GetAvailableRegionList()
    {
        List<RegionData> availableRegions = new List<RegionData>();

        int highestUnlockedRegion = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestUnlockedRegionId();
        List<int> enabledTravelableRegionIds = _regionDataManager.GetEnabledTravelableDataIds();
        foreach (int regionId in enabledTravelableRegionIds)
        {
            if (regionId > highestUnlockedRegion)
            {
                continue;
            }

            availableRegions.Add(_regionDataManager.GetDataById(regionId));
        }
        return availableRegions;
    }

	/// <summary>
	/// Chooses the marker to send the player to for a buildable quest. The first marker whose item
	/// balance is 0 or less is the one still to build; if every buildable is already held it
	/// returns the first marker id. Otherwise it prices that buildable at quantity 1 and, for the
	/// first cost item the player is short of that some level still rewards, returns that level's
	/// marker.
	/// </summary>
	public int GetMarkerIdForNextQuestStep(RegionBuildableQuestData questData)
	{
		BuildableMarkerData markerToBuild = null;
		foreach (int buildableMarkerId in questData.BuildableMarkerIds)
		{
			BuildableMarkerData buildableMarkerData = (BuildableMarkerData)questData.RegionData.MarkerDataById[buildableMarkerId];
			if (GameStoreData.Instance.GetItemBalance(buildableMarkerData.BuildableItemName) <= 0)
			{
				markerToBuild = questData.RegionData.MarkerDataById[buildableMarkerId] as BuildableMarkerData;
				break;
			}
		}
		
		if (markerToBuild == null)
		{
			return questData.BuildableMarkerIds[0];
		}
		
		string costBonudleId = GameStoreUtils.GetCostBundleItemIdForBuildable(markerToBuild.BuildableItemName, 1);
		
		Dictionary<string, int> costMap = GameStoreUtils.GetCostMapForBundleId(costBonudleId);
		
		int markerIdToGoTo = 0;
		foreach (string requiredItemName in new List<string>(costMap.Keys))
		{
			int requiredAmount = costMap[requiredItemName];
			if (GameStoreData.Instance.GetItemBalance(requiredItemName) >= requiredAmount)
			{
				continue;
			}
			
			RegionMarkerData levelWithReward = questData.RegionData.GetNextAvailableLevelMarkerForReward(requiredItemName);
			
			if (levelWithReward != null)
			{
				markerIdToGoTo = levelWithReward.MarkerId;
				break;
			}
		}
		
		// No rewarding level was found, so the route starts at the buildable and steps back along
		// DependsOnMarkerId until it reaches a marker whose dependency is met, the region's
		// starting marker, or an id missing from the region. E.g. buildable 12 depends on 11,
		// which depends on 10: if 12's dependency is unmet but 11's is met, the result is 11.
		if (markerIdToGoTo == 0)
		{
			// The quest was for a buildable
			markerIdToGoTo = markerToBuild.MarkerId;
			
			while (markerIdToGoTo != questData.RegionData.StartingMarker.MarkerId &&
			       questData.RegionData.MarkerDataById.ContainsKey(markerIdToGoTo) == true)
			{
				if (questData.RegionData.IsMarkerDependencyMet(markerIdToGoTo) == true)
				{
					break;
				}
				
				markerIdToGoTo = questData.RegionData.MarkerDataById[markerIdToGoTo].DependsOnMarkerId;
			}
		}
		
		// If the chosen id is 0 or not a marker of the region, it logs a warning and falls back to
		// the buildable's own marker.
		if (markerIdToGoTo == 0 || !questData.RegionData.MarkerDataById.ContainsKey(markerIdToGoTo))
		{
			DebugLog.LogWarning("Could not find level which gives right reward for buildable quest: " + markerToBuild.BuildableItemName);
			// Release hack : If the quest is not possible do a hack to go to the first level
			markerIdToGoTo = markerToBuild.MarkerId;
		}
		return markerIdToGoTo;
	}

    /// <summary>
    /// Picks the first level in LevelMarkerIds not yet completed at the quest's difficulty, or 0
    /// when all are done; if that level is not yet reachable, it walks back along DependsOnMarkerId
    /// as the buildable overload does. E.g. level markers 5, 6, 7 with 5 done give 6, or 6's
    /// nearest reachable predecessor.
    /// </summary>
    private int GetMarkerIdForNextQuestStep(RegionLevelQuestData questData)
    {
        int markerIdToGoTo = 0;
        foreach (int markerId in questData.LevelMarkerIds)
        {
            LevelMarkerData levelData = questData.RegionData.MarkerDataById[markerId] as LevelMarkerData;
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(levelData.LevelId, questData.Difficulty))
            {
                continue;
            }

            markerIdToGoTo = levelData.MarkerId;

            break;
        }

        if (markerIdToGoTo != 0 && !questData.RegionData.IsMarkerDependencyMet(markerIdToGoTo))
        {
            while (markerIdToGoTo != questData.RegionData.StartingMarker.MarkerId &&
                questData.RegionData.MarkerDataById.ContainsKey(markerIdToGoTo) == true)
            {
                if (questData.RegionData.IsMarkerDependencyMet(markerIdToGoTo) == true)
                {
                    break;
                }

                markerIdToGoTo = questData.RegionData.MarkerDataById[markerIdToGoTo].DependsOnMarkerId;
            }
        }

        return markerIdToGoTo;
    }

    /// <summary>
    /// Targets the first required item, in dictionary order, that the player holds fewer of than
    /// required, and returns the next level that rewards it; 0 (after a warning) means no such
    /// level, which makes GetNextRequiredItemsQuest drop the quest.
    /// </summary>
    private int GetMarkerIdForNextQuestStep(RegionRequiredItemsQuestData questData)
    {
        string firstIncompleteRequiredItemName = null;
        foreach (KeyValuePair<string, int> requiredItem in questData.RequiredItems)
        {
            if (GameStoreData.Instance.GetItemBalance(requiredItem.Key) < requiredItem.Value)
            {
                firstIncompleteRequiredItemName = requiredItem.Key;
                break;
            }
        }

        // All items are already held, so the player is sent to the quest's dependency marker,
        // or to the region's starting marker when the quest has no dependency.
        if (firstIncompleteRequiredItemName == null)
        {
            return questData.DependsOnMarkerId > 0 ? questData.DependsOnMarkerId : questData.RegionData.StartingMarker.MarkerId;
        }

        int markerIdToGoTo = 0;
        RegionMarkerData levelWithReward = questData.RegionData.GetNextAvailableLevelMarkerForReward(firstIncompleteRequiredItemName);
        if (levelWithReward != null)
        {
            markerIdToGoTo = levelWithReward.MarkerId;
        }

        if (markerIdToGoTo == 0)
        {
            DebugLog.LogWarning("Could not find level which gives right reward for quest: " + questData.QuestId);
        }

        return markerIdToGoTo;
    }

    /// <summary>
    /// Only the first incomplete quest of the category is checked; when its dependency is unmet the
    /// category yields nothing for this region, and later quests of that category are not tried.
    /// </summary>
    private RegionBuildableQuestData GetFirstIncompleteBuildableQuestDependencyMet(RegionData regionData, CurrentQuest.Type questType)
    {
        RegionBuildableQuestData questData = GetFirstIncompleteBuildableQuest(regionData, questType);
        if (questData == null)
        {
            return null;
        }

        if (!IsQuestDependencyMet(questData))
        {
            return null;
        }

        return questData;
    }

    /// <summary>
    /// Buildable quests get their target region and marker here but no progress values.
    /// </summary>
    private CurrentQuest GetNextBuildableQuest(RegionData regionData, CurrentQuest.Type questType)
    {
        RegionBuildableQuestData regionQuestData = GetFirstIncompleteBuildableQuestDependencyMet(regionData, questType);
        if (regionQuestData == null)
        {
            return null;
        }

        int firstBuildableMarkerId = GetMarkerIdForNextQuestStep(regionQuestData);
        return new CurrentQuest(regionQuestData, questType) { TargetRegionId = regionData.DataId, TargetMarkerId = firstBuildableMarkerId };
    }

    /// <summary>
    /// Follows the same first-quest-only rule as the buildable variant.
    /// </summary>
    private RegionRequiredItemsQuestData GetFirstIncompleteRequiredItemsQuestDependencyMet(RegionData regionData)
    {
        RegionRequiredItemsQuestData questData = GetFirstIncompleteRequiredItemsQuest(regionData);
        if (questData == null)
        {
            return null;
        }

        if (!IsQuestDependencyMet(questData))
        {
            return null;
        }

        return questData;
    }

    private CurrentQuest GetNextRequiredItemsQuest(RegionData regionData)
    {
        RegionRequiredItemsQuestData levelQuestData = GetFirstIncompleteRequiredItemsQuestDependencyMet(regionData);
        if (levelQuestData == null)
        {
            return null;
        }

        int firstBuildableMarkerId = GetMarkerIdForNextQuestStep(levelQuestData);

        if (firstBuildableMarkerId == 0)
        {
            return null;
        }

        CurrentQuest returnValue = new CurrentQuest(levelQuestData, CurrentQuest.Type.RequiredItems);
        returnValue.TargetRegionId = regionData.DataId;
        returnValue.TargetMarkerId = firstBuildableMarkerId;
        // Items {A: 5, B: 3} with balances A 7 and B 1 give min(7,5)+min(1,3) = 6 of 8, so Progess
        // is 0.75 and the counts are 6 and 8.
        returnValue.Progess = GetRequiredItemsQuestProgress(levelQuestData.RequiredItems, out returnValue._progressCompletedCount, out returnValue._progressTotalCount);
        return returnValue;
    }

    /// <summary>
    /// Scans difficulties from 1 up to DifficultyLevelCount and, within each, quests in region
    /// order, returning the first level quest that passes all filters, so lower difficulty numbers
    /// win. A completed quest is dropped once claimed or if it has an expiration, and an incomplete
    /// one is dropped when every level is already done (marker 0). A completed, unclaimed quest is
    /// returned even when its marker is 0. levelMarkerId is 0 whenever null is returned.
    /// </summary>
    private RegionLevelQuestData GetNextRegionLevelQuestData(RegionData regionData, out int levelMarkerId)
    {
        // Sort everything by difficulty first.  Note: we are assuming that we want to return a completed quest
        // over the next incomplete quest.  This will allow a user who destroys and restores the app to get rewarded
        // if he never closed the app while the new quest was active.
        for (int difficulty = 1; difficulty <= EvtaTix.Constants.Constants.DifficultyLevelCount; ++difficulty)
        {
            // Now sort by completion
            foreach (RegionQuestData questData in regionData.Quests)
            {
                // "Cast" to level based
                RegionLevelQuestData regionLevelQuestData = questData as RegionLevelQuestData;

                if ((regionLevelQuestData == null) || (regionLevelQuestData.Difficulty != difficulty))
                {
                    continue;
                }

                bool isComplete = SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedQuest(questData.QuestId);
                if (isComplete && (SingletonGameObject<PlayerPersistenceManager>.Instance.HasClaimedQuest(questData.QuestId) ||
                    questData.HasExpiration))
                {
                    continue;
                }

                // Handle quests with dependencies
                if (!IsQuestDependencyMet(regionLevelQuestData))
                {
                    continue;
                }

                levelMarkerId = GetMarkerIdForNextQuestStep(regionLevelQuestData);
                if (levelMarkerId == 0 && !isComplete)
                {
                    continue;
                }

                return (regionLevelQuestData);
            }
        }

        levelMarkerId = 0;
        return null;
    }

    private CurrentQuest GetNextLevelBracketQuest(RegionData regionData)
    {
        int levelMarkerId = 0;
        RegionLevelQuestData regionQuestData = GetNextRegionLevelQuestData(regionData, out levelMarkerId);
        if (regionQuestData == null)
        {
            return null;
        }

        CurrentQuest returnValue = new CurrentQuest(regionQuestData, CurrentQuest.Type.LevelBracket);
        returnValue.TargetRegionId = regionData.DataId;
        returnValue.TargetMarkerId = levelMarkerId;
        // E.g. four level markers with three completed at the quest's difficulty give counts 3 and
        // 4, and Progess 0.75.
        returnValue.Progess = GetLevelQuestProgress(regionQuestData, regionData, out returnValue._progressCompletedCount, out returnValue._progressTotalCount);
        return returnValue;
    }

    /// <summary>
    /// Stores the quest as a JSON string under the DailyChallenge player key.
    /// </summary>
    private void SaveLevelChallengeQuest(RegionLevelQuestData quest)
    {
        PlayerKeyValue.SetStringValue(PlayerKeyValue.Key.DailyChallenge, quest.ToJson());
    }

    /// <summary>
    /// Expects a path ordered from target back to root, as GetPathToNextUnbuiltBuildable builds it,
    /// and walks it from the root end. It returns the DependsOnMarkerId of the first marker whose
    /// dependency is unmet, or 0 when every marker on the path is reachable.
    /// </summary>
    private int GetFirstNotCompletedMarkerInPath(int regionId, List<RegionMarkerData> path)
    {
        for (int regionIndex = path.Count - 1; regionIndex >= 0; --regionIndex)
        {
            RegionMarkerData markerData = path[regionIndex];
            if (!_regionDataManager.IsMarkerDependencyMet(regionId, markerData.MarkerId))
            {
                return markerData.DependsOnMarkerId;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the first buildable quest, in region order, that is not claimed, has no expiration,
    /// is either incomplete or completed with a reward left, and belongs to the requested category.
    /// The category is judged from one representative marker: the first one not yet held (balance 0
    /// or less), else the first marker. It is progression when that marker is the last buildable in
    /// the map or other markers depend on it, and vanity otherwise.
    /// </summary>
    private RegionBuildableQuestData GetFirstIncompleteBuildableQuest(RegionData regionData, CurrentQuest.Type questType)
    {
        foreach (RegionQuestData questData in regionData.Quests)
        {
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedQuest(questData.QuestId) && !questData.HasReward)
            {
                continue;
            }
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasClaimedQuest(questData.QuestId) || questData.HasExpiration)
            {
                continue;
            }
            if (!(questData is RegionBuildableQuestData))
            {
                continue;
            }

            RegionBuildableQuestData buildableQuestData = questData as RegionBuildableQuestData;
            BuildableMarkerData markerData = null;
            foreach (int buildableMarkerId in buildableQuestData.BuildableMarkerIds)
            {
                BuildableMarkerData buildableMarkerData = (BuildableMarkerData)buildableQuestData.RegionData.MarkerDataById[buildableMarkerId];
                if (GameStoreData.Instance.GetItemBalance(buildableMarkerData.BuildableItemName) <= 0)
                {
                    markerData = buildableQuestData.RegionData.MarkerDataById[buildableMarkerId] as BuildableMarkerData;
                    break;
                }
            }

            if (markerData == null)
            {
                markerData = buildableQuestData.RegionData.MarkerDataById[buildableQuestData.BuildableMarkerIds[0]] as BuildableMarkerData;
            }

            bool isProgressionBuildable = (markerData.IsLastBuildableInMap || markerData.DependentMarkers.Count > 0);
            if (questType == CurrentQuest.Type.ProgressionBuildable && !isProgressionBuildable)
            {
                continue;
            }

            if (questType == CurrentQuest.Type.VanityBuildable && isProgressionBuildable)
            {
                continue;
            }

            return buildableQuestData;
        }

        return null;
    }

    /// <summary>
    /// Depth-first search from marker through DependentMarkers for an unbuilt buildable, judged by
    /// DoesPlayerOwnBuildable. With onlyBlockingBuildable the target must be the map's last
    /// buildable or have dependents; without it the target must be a leaf. On success the target is
    /// appended, then each ancestor as the recursion unwinds, so root R -&gt; A -&gt; unbuilt
    /// blocking B gives path B, A, R; a subtree with no target adds nothing and returns false.
    /// </summary>
    private bool GetPathToNextUnbuiltBuildable(RegionMarkerData marker, List<RegionMarkerData> path, bool onlyBlockingBuildable)
    {
        if (marker is BuildableMarkerData)
        {
            BuildableMarkerData buildableMarker = marker as BuildableMarkerData;
            bool isBuildableBuilt = SingletonGameObject<PlayerPersistenceManager>.Instance.DoesPlayerOwnBuildable(buildableMarker.BuildableItemName);
            if (onlyBlockingBuildable)
            {
                if (!isBuildableBuilt)
                {
                    if (buildableMarker.IsLastBuildableInMap || buildableMarker.DependentMarkers.Count > 0)
                    {
                        path.Add(marker);
                        return true;
                    }
                }
            }
            else if (!isBuildableBuilt && buildableMarker.DependentMarkers.Count == 0)
            {
                path.Add(marker);
                return true;
            }
        }

        foreach (RegionMarkerData childMarker in marker.DependentMarkers)
        {
            bool isStepNeeded = GetPathToNextUnbuiltBuildable(childMarker, path, onlyBlockingBuildable);
            if (isStepNeeded)
            {
                path.Add(marker);
                return true;
            }
        }

        // No buildables completed in this subtree, do not add thid node
        return false;
    }

    /// <summary>
    /// Applies the same completion, claim and expiration filters as the buildable finder and
    /// returns the first required-items quest left, whether or not the player already holds the
    /// items.
    /// </summary>
    private RegionRequiredItemsQuestData GetFirstIncompleteRequiredItemsQuest(RegionData regionData)
    {
        foreach (RegionQuestData questData in regionData.Quests)
        {
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedQuest(questData.QuestId) && !questData.HasReward)
            {
                continue;
            }
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasClaimedQuest(questData.QuestId) || questData.HasExpiration)
            {
                continue;
            }
            if (!(questData is RegionRequiredItemsQuestData))
            {
                continue;
            }

            RegionRequiredItemsQuestData requiredItemsQuestData = questData as RegionRequiredItemsQuestData;

            foreach (KeyValuePair<string, int> requiredItem in requiredItemsQuestData.RequiredItems)
            {
                if (GameStoreData.Instance.GetItemBalance(requiredItem.Key) < requiredItem.Value)
                {
                    break;
                }
            }

            return requiredItemsQuestData;
        }

        return null;
    }

    private double GetRequiredItemsQuestProgress(Dictionary<string, int> items, out int numberCompleted, out int totalCount)
    {
        numberCompleted = 0;
        totalCount = 0;
        foreach (KeyValuePair<string, int> requiredItem in items)
        {
            numberCompleted += Math.Min(GameStoreData.Instance.GetItemBalance(requiredItem.Key), requiredItem.Value);
            totalCount += requiredItem.Value;
        }

        // An empty item set makes this 0.0 / 0.0, which is NaN.
        return (double)numberCompleted / (double)totalCount;
    }

    /// <summary>
    /// Counts levels completed at the quest's difficulty; an empty LevelMarkerIds list gives NaN.
    /// </summary>
    private double GetLevelQuestProgress(RegionLevelQuestData questData, RegionData regionData, out int numberCompleted, out int totalCount)
    {
        numberCompleted = 0;
        totalCount = questData.LevelMarkerIds.Count;
        foreach (int markerId in questData.LevelMarkerIds)
        {
            if (regionData.IsLevelAtMarkerCompletedAtDifficulty(markerId, questData.Difficulty))
            {
                ++numberCompleted;
            }
        }

        return (double)numberCompleted / (double)totalCount;
    }

    /// <summary>
    /// Returns a whole percentage truncated toward zero rather than a fraction; a buildable counts
    /// as done when its item balance is above 0, e.g. 2 of 3 gives 66.
    /// </summary>
    private int GetBuildableQuestProgress(RegionBuildableQuestData questData, RegionData regionData, out int numberCompleted, out int totalCount)
    {
        numberCompleted = 0;
        totalCount = questData.BuildableMarkerIds.Count;

        foreach (int buildableMarkerId in questData.BuildableMarkerIds)
        {
            BuildableMarkerData buildableMarkerData = (BuildableMarkerData)regionData.MarkerDataById[buildableMarkerId];
            if (GameStoreData.Instance.GetItemBalance(buildableMarkerData.BuildableItemName) > 0)
            {
                ++numberCompleted;
            }
        }

        return (int)((double)numberCompleted / (double)totalCount * 100);
    }

    /// <summary>
    /// A DependsOnMarkerId of 0 or less means the quest has no dependency and always passes.
    /// </summary>
    private bool IsQuestDependencyMet(RegionQuestData questData)
    {
        if (questData.DependsOnMarkerId > 0 && !questData.RegionData.IsMarkerDependencyMet(questData.DependsOnMarkerId))
        {
            return false;
        }

        return true;
    }
}
