/*
 * Required-items quest: it is complete when the store balance of every listed item reaches its
 * count, e.g. an item listed with 3 needs a balance of 3 or more. Parse adds only positive counts,
 * and an empty map counts as complete.
 */
using System.Collections.Generic;
using EvtaTix.Store;
using EvtaTix.Localization;

public class RegionRequiredItemsQuestData : RegionQuestData
{
    public RegionRequiredItemsQuestData(string questId, int regionId, string rewardBundleId, string localizedTitleKey, string localizedDescriptionKey, System.DateTime expirationTime, string questIcon, int dependsOnMarkerId) : base(questId, regionId, rewardBundleId, localizedTitleKey, localizedDescriptionKey, expirationTime, questIcon, dependsOnMarkerId)
    {
        RequiredItems = new Dictionary<string, int>();
    }

    public Dictionary<string,int> RequiredItems { get; private set; }

    public override bool CanBeCompleted()
    {
        foreach (KeyValuePair<string, int> kvp in RequiredItems)
        {
            if (GameStoreData.Instance.GetItemBalance(kvp.Key) < kvp.Value)
                return false;
        }

        return true;
    }
}
