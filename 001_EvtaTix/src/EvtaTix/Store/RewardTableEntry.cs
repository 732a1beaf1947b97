using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using UnityEngine;
using Random = System.Random;

namespace EvtaTix.Store
{
    /// <summary>
    /// One weighted row of a reward table; weight is its relative chance among rows.
    /// </summary>
    public class RewardTableEntry
    {
        public int weight;
        public Dictionary<string, string> rewardMap;
        public Dictionary<string, int> otherReward;

        /// <summary>
        /// Returns reward-map keys plus only those otherReward keys equal to the unlimited-lives
        /// item id; all other otherReward entries are left out. Null maps just add nothing, so the
        /// result may be empty but is never null.
        /// </summary>
        public List<string> GetRewardItems()
        {
            var items = new List<string>();
            //add all the non-other rewards to the list
            if (rewardMap != null)
                items.AddRange(rewardMap.Keys);

            //pull any guids that we care about from the other rewards
            if (otherReward != null)
            {
                foreach (var kvp in otherReward)
                {
                    if (kvp.Key == Constants.Constants.UnlimitedLivesItemId)
                        items.Add(kvp.Key);
                }
            }

            return items;
        }
    }
}
