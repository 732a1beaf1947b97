using System.Collections.Generic;
using EvtaTix.Store;
using Newtonsoft.Json;

/// <summary>
/// The current progress event as the transaction server sends it (events/progress): a prize for
/// completing each of some levels before the event ends.
/// </summary>
public class PlayerProgressEvent : PlayerEventBase
{
    [JsonProperty("levelToPrizes")]
    public Dictionary<int, StoreManager.BundleEntrySchema> Prizes { get; set; }

    [JsonIgnore]
    public Dictionary<int, BundleInfo> RewardsByLevelId
    {
        get
        {
            var rewards = new Dictionary<int, BundleInfo>();
            if (Prizes != null)
            {
                foreach (var prize in Prizes)
                {
                    rewards[prize.Key] = new BundleInfo(Id + "_" + prize.Key, BundleInfo.BundleType.Default, prize.Value.cost, prize.Value.reward);
                }
            }
            return rewards;
        }
    }

    /// <summary>
    /// A level completed while the event runs shows its prize when the event has one for it.
    /// </summary>
    public bool CanShowRewardForCompletedLevel(int levelId)
    {
        return !Expired && Prizes != null && Prizes.ContainsKey(levelId);
    }
}
