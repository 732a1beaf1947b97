/*
 * Base for region quests. Parse builds them from JSON: it validates the node, drops expired quests
 * and picks one of three subclasses depending on which marker or item list is set. The constructor
 * sets the reward bundle, falling back to a default bundle derived from the quest id, and keeps it
 * only when the store knows it. Each subclass decides completion through CanBeCompleted, and
 * CanBeClaimed combines that with claim state and the presence of a reward.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Store;
using EvtaTix.Utilities;

public abstract class RegionQuestData
{
    public class JsonSchema
    {
        public string localizedTitleKey;
        public string localizedDescriptionKey;
        public string questIcon;
        public string buildableMarkerIdsList;
        public string levelMarkerIdsList;
        public Dictionary<string,int> requiredItemsList;
        public string expiration;
        public string rewardBundleId;
        public string regionId;
        public int difficulty;
        public int dependsOnMarkerId;
    }

    public RegionQuestData(string id, int regionId, string rewardBundleId, string localizedTitleKey, string localizedDescriptionKey, DateTime expirationTime, string questIcon, int dependsOnMarkerId)
    {
        QuestId = id;
        LocalizedTitleKey = localizedTitleKey;
        LocalizedDescriptionKey = localizedDescriptionKey;
        QuestIcon = questIcon;
        // The ticks are kept and only the kind is set to UTC, with no time zone conversion.
        ExpirationTime = new DateTime(expirationTime.Ticks, DateTimeKind.Utc);
        RegionId = regionId;
        DependsOnMarkerId = dependsOnMarkerId;

        // set default quest reward if not specified explicity
        if (string.IsNullOrEmpty(rewardBundleId))
        {
            rewardBundleId = GameStoreUtils.GetBundleIdForQuestReward(QuestId);
        }
        else if(!string.IsNullOrEmpty(rewardBundleId))
        {
            DebugLog.LogError("Region quest defines reward bundle Id but bundle not found: " + id + " " + rewardBundleId);
        }

        // check it exists otherwise don't worry about having bad bundle id (should be caught by level file verification)
        if (GameStoreData.Instance == null || GameStoreData.Instance.ItemExists(rewardBundleId))
        {
            RewardBundleId = rewardBundleId;
        }
    }

    /// <summary>
    /// Returns null, which RegionDataManager skips, when the description key is missing, no
    /// requirement list is given, all three lists are given, the quest has expired, or the chosen
    /// list yields no usable entries.
    /// </summary>
    public static RegionQuestData Parse(string questId, RegionQuestData.JsonSchema questNode)
    {
        string localizedTitleKey = questNode.localizedTitleKey;
        string localizedDescriptionKey = questNode.localizedDescriptionKey;
        string questIcon = questNode.questIcon;

        string buildableMarkerIdsVal = questNode.buildableMarkerIdsList;
        string levelMarkerIdsVal = questNode.levelMarkerIdsList;
        Dictionary<string, int> requiredItemsVal = questNode.requiredItemsList;

        string expiration = questNode.expiration;
        string rewardBundleId = questNode.rewardBundleId;

        int regionId = 0;
        string regionIdStr = questNode.regionId;
        if(!string.IsNullOrEmpty(regionIdStr))
        {
            // A missing or non-numeric regionId leaves 0; RegionDataManager later overwrites
            // RegionId with the owning region's id.
            int.TryParse(regionIdStr, out regionId);
        }

        // good sanity checks we have enough data for this quest but they define too much right now
        if (string.IsNullOrEmpty(localizedDescriptionKey))
        {
            DebugLog.LogError("Region Quest data does not specify required name" + questId);
            return null;
        }

        if (string.IsNullOrEmpty(buildableMarkerIdsVal) && string.IsNullOrEmpty(levelMarkerIdsVal) && requiredItemsVal == null)
        {            
            DebugLog.LogError("Region Quest data does not define required fields: " + questId);
            return null;
        }

        // Only the case with all three lists set is rejected. When two are set, the precedence
        // below keeps the first kind that yields entries: buildable, then level, then required
        // items.
        if (!string.IsNullOrEmpty(buildableMarkerIdsVal) && !string.IsNullOrEmpty(levelMarkerIdsVal) && requiredItemsVal != null)
        {
            DebugLog.LogError("Region Quest data defines too many required fields: " + questId);
            return null;
        }

        DateTime expirationTime = new DateTime(0L, DateTimeKind.Utc);
        if (!string.IsNullOrEmpty(expiration))
        {
            // RoundtripKind keeps a trailing Z or offset as given, which matches the "o" format
            // that ToJson writes. A failed parse leaves expirationTime at DateTime.MinValue, so
            // the check below drops the quest whenever the clock manager exists and its time is
            // past MinValue.
            if (!DateTime.TryParse(expiration, null, System.Globalization.DateTimeStyles.RoundtripKind, out expirationTime))
            {
                DebugLog.LogError("Quest specifies expiration is unsupported time format. Preferrably use ISO 8601. Quest: " + questId + " " + expirationTime);
            }
            // Expiry is judged once, at parse time, against server time; without a
            // PlayerClockManager no quest is dropped as expired.
            if (SingletonGameObject<PlayerClockManager>.Exists && SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime > expirationTime)
            {
                return null;
            }
        }

        if (!string.IsNullOrEmpty(buildableMarkerIdsVal))
        {
            int dependsOnMarkerId = questNode.dependsOnMarkerId;
            RegionBuildableQuestData buildableQuestData = new RegionBuildableQuestData(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, questIcon, dependsOnMarkerId);
            // Example: "3,,7," gives ids 3 and 7; empty segments are skipped, and non-numbers are
            // logged and skipped.
            var ids = buildableMarkerIdsVal.Split(new char[] {','});

            foreach (string idStr in ids)
            {
                if (string.IsNullOrEmpty(idStr))
                {
                    continue;
                }
                int val;
                if (!int.TryParse(idStr, out val))
                {
                    DebugLog.LogError("Could not parse marker id for quest: " + questId + " val " + idStr);
                    continue;
                }
                buildableQuestData.BuildableMarkerIds.Add(val);
            }

            // With no valid ids the buildable kind is abandoned, and parsing falls through to the
            // level list.
            if (buildableQuestData.BuildableMarkerIds.Count > 0)
            {
                return buildableQuestData;
            }
        }

        if (!string.IsNullOrEmpty(levelMarkerIdsVal))
        {
            int difficulty = questNode.difficulty;
            int dependsOnMarkerId = questNode.dependsOnMarkerId;
            RegionLevelQuestData levelQuestData = new RegionLevelQuestData(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, difficulty, questIcon, dependsOnMarkerId);
            var ids = levelMarkerIdsVal.Split(new char[] { ',' });
            foreach (string idStr in ids)
            {
                if (string.IsNullOrEmpty(idStr))
                {
                    continue;
                }
                int val;
                if (!int.TryParse(idStr, out val))
                {
                    DebugLog.LogError("Could not parse level id for quest: " + questId + " val " + idStr);
                    continue;
                }

                levelQuestData.LevelMarkerIds.Add(val);
            }

            if (levelQuestData.LevelMarkerIds.Count > 0)
            {
                return levelQuestData;
            }
        }

        if (requiredItemsVal != null)
        {
            int dependsOnMarkerId = questNode.dependsOnMarkerId;
            RegionRequiredItemsQuestData requiredItemsQuestData = new RegionRequiredItemsQuestData(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, questIcon, dependsOnMarkerId);
            foreach (KeyValuePair<string,int> kvp in requiredItemsVal)
            {
                // Counts of 0 or less are dropped, and item existence is only checked when a
                // GameManager exists.
                if (kvp.Value <= 0)
                {
                    DebugLog.LogError("Required item zero for quest: " + questId + " val " + kvp.Key);
                    continue;
                }
                if (SingletonGameObject<GameManager>.Exists && !GameStoreData.Instance.ItemExists(kvp.Key))
                {
                    DebugLog.LogError("Required item does not exist for quest: " + questId + " val " + kvp.Key);
                    continue;
                }
                requiredItemsQuestData.RequiredItems.Add(kvp.Key, kvp.Value);
            }

            if (requiredItemsQuestData.RequiredItems.Count > 0)
            {
                return requiredItemsQuestData;
            }
        }

        return null;
    }

    public abstract bool CanBeCompleted();

    public string QuestId { get; private set; }

    public string QuestIcon { get; private set; }

    public string LocalizedTitleKey { get; private set; }

    public string LocalizedDescriptionKey { get; private set; }

    public DateTime ExpirationTime { get; private set; }

    public int RegionId { get; set; }

    public string RewardBundleId { get; set; }

    public int DependsOnMarkerId { get; private set; }

    public bool HasReward
    {
        get { return !string.IsNullOrEmpty(RewardBundleId); }
    }

    /// <summary>
    /// Resolved through GameManager on every access, so it follows the current RegionId.
    /// </summary>
    public RegionData RegionData
    {
        get { return GameManager.Instance.RegionDataManager.GetDataById(RegionId); }
    }

    /// <summary>
    /// DateTime equality compares ticks only, so the 0-tick UTC default from Parse counts as no
    /// expiration.
    /// </summary>
    public bool HasExpiration
    {
        get { return ExpirationTime != DateTime.MinValue; }
    }

    /// <summary>
    /// Claim state is checked first, so CanBeCompleted runs only for unclaimed quests.
    /// </summary>
    public bool CanBeClaimed()
    {
        return !PlayerPersistenceManager.Instance.HasClaimedQuest(QuestId) && CanBeCompleted() && HasReward;
    }
}
