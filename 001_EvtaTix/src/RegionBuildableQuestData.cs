/*
 * Buildable quest: CanBeCompleted returns true when the item named by every listed buildable
 * marker has a store balance other than 0, and also returns true for an empty list. Ids are read
 * with the dictionary indexer, so each must exist in the quest's region and be a
 * BuildableMarkerData.
 */
using System.Collections.Generic;
using EvtaTix.Store;
using EvtaTix.Localization;

public class RegionBuildableQuestData : RegionQuestData
{


    public RegionBuildableQuestData(string questId, int regionId, string rewardBundleId, string localizedTitleKey, string localizedDescriptionKey, System.DateTime expirationTime, string questIcon, int dependsOnMarkerId) : base(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, questIcon, dependsOnMarkerId)
    {
        BuildableMarkerIds = new List<int>();
    }

    public List<int> BuildableMarkerIds { get; private set; }

    public override bool CanBeCompleted()
    {
        foreach (int buildableMarkerId in BuildableMarkerIds)
        {
            var buildableMarker = RegionData.MarkerDataById[buildableMarkerId] as BuildableMarkerData;
            if (GameStoreData.Instance.GetItemBalance(buildableMarker.BuildableItemName) == 0)
            {
                return false;
            }
        }
        return true;
    }
}
