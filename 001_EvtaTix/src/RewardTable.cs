/*
 * Holds one weighted reward table with a string-valued reward map and integer rewards.
 */
using UnityEngine;
using System.Collections.Generic;


public class RewardTable
{
    public int weight;
    public Dictionary<string, string> rewardMap;
    public Dictionary<string, int> otherReward;
}
