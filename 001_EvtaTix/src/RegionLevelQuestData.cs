/*
 * Level quest: it is complete when the player has finished the level of every listed level marker
 * at the quest's Difficulty. ToJson writes the quest back in the dictionary shape that
 * RegionQuestData.Parse reads.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Localization;
using EvtaTix.Store;

public class RegionLevelQuestData : RegionQuestData
{
    public RegionLevelQuestData(string questId, int regionId, string rewardBundleId, string localizedTitleKey, string localizedDescriptionKey, System.DateTime expirationTime, int difficulty, string questIcon, int dependsOnMarkerId) : base(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, questIcon, dependsOnMarkerId)
    {
        LevelMarkerIds = new List<int>();
        Difficulty = difficulty;
    }

    public List<int> LevelMarkerIds { get; private set; }

    public int Difficulty { get; private set; }

    /// <summary>
    /// An empty list returns true. Each id is read with the dictionary indexer, so it must be a
    /// marker in this quest's region and be a LevelMarkerData, which VerifyData checks and logs.
    /// </summary>
    public override bool CanBeCompleted()
    {
        foreach (int levelMarkerId in LevelMarkerIds)
        {
            var levelMarker = RegionData.MarkerDataById[levelMarkerId] as LevelMarkerData;
            if (!PlayerPersistenceManager.Instance.HasPlayerCompletedLevelAtDifficulty(levelMarker.LevelId, Difficulty))
            {
                return false;
            }
        }
        return true;
    }

    public string ToJson()
    {
        var levelMarkerIdsVal = string.Empty;
        foreach (int levelMarkerId in LevelMarkerIds)
        {
            // Each id is followed by a comma, e.g. ids 4 and 9 give "4,9,". Parse skips the empty
            // last segment, so the list round-trips.
            levelMarkerIdsVal += levelMarkerId + ",";
        }


        var node = new RegionQuestData.JsonSchema
        {
            localizedTitleKey = LocalizedTitleKey,
            localizedDescriptionKey = LocalizedDescriptionKey,
            levelMarkerIdsList = levelMarkerIdsVal,
            // A quest without an expiration writes none, so Parse does not read MinValue as past.
            expiration = HasExpiration ? ExpirationTime.ToString("o") : null,
            difficulty = Difficulty,
            regionId = RegionId.ToString(),
            rewardBundleId = RewardBundleId,
            questIcon = QuestIcon,
            dependsOnMarkerId = DependsOnMarkerId
        };

        var schema = new Dictionary<string, RegionQuestData.JsonSchema>()
        {
            {QuestId, node}
        };

        return JsonConvert.SerializeObject(schema);
    }
}
