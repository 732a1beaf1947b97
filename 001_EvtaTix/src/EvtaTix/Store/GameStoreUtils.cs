/*
 * Builds store item and bundle ID strings by adding fixed prefixes and suffixes to booster types,
 * names, quest IDs and level numbers. It also reads bundle cost and reward maps and item balances
 * from GameStoreData. Callers first compose an ID with the naming helpers, then pass it to the
 * lookup helpers. Lookups on a bundle ID that the store does not know return empty maps.
 */
using System.Collections.Generic;
using EvtaTix.Match.Core;

namespace EvtaTix.Store {
public static class GameStoreUtils {
    public static readonly string LEVEL_CHALLENGE_QUEST_ID_BASE = "QUEST_DAILY_CHALLENGE";
    
    public static string GetItemIdForBoosterType(BoosterType boosterType) {
        return boosterType.ToString();
    }

    public static string GetBundleIdForBoosterPack(BoosterType boosterType) {
        return boosterType.ToString() + "_PACK";
    }

    public static string GetBundleIdForOutfit(string outfitName) {
        return outfitName + "_PACK";
    }

    public static string GetBundleIdForCharacterPower(string powerName) {
        return powerName + "_PACK";
    }
    
    public static string GetCostBundleItemIdForBuildable(string buildableItemId, int upgradeLevel = 1) {
        return buildableItemId + "_BUNDLE";
    }

    /// <summary>
    /// Chains two helpers: a booster type whose name is B yields "B_USE".
    /// </summary>
    public static string GetBundleIdForBoosterUse(BoosterType boosterType) {
        return GetUseItemIdForItemId(GetItemIdForBoosterType(boosterType));
    }

    /// <summary>
    /// Every quest ID that starts with the daily challenge base shares one bundle:
    /// "QUEST_DAILY_CHALLENGE_3" maps to "QUEST_DAILY_CHALLENGE_REWARD", while any other quest "Q1"
    /// maps to "Q1_REWARD".
    /// </summary>
    public static string GetBundleIdForQuestReward(string questId) {
        if (questId.StartsWith(LEVEL_CHALLENGE_QUEST_ID_BASE)) {
            return LEVEL_CHALLENGE_QUEST_ID_BASE + "_REWARD";
        }

        return questId + "_REWARD";
    }

    /// <summary>
    /// Level 12 at difficulty 2 gives "LEVEL_REWARD_12_2".
    /// </summary>
    public static string GetBundleIdForLevelReward(int levelId, int difficulty) {
        return "LEVEL_REWARD_" + levelId + "_" + difficulty;
    }
    
    /// <summary>
    /// Uses a colon, not an underscore, before the level: event "E" level 4 gives
    /// "EVENT_LEVEL_REWARD_E:4".
    /// </summary>
    public static string GetBundleIdForEventLevelReward(string eventId, int levelId) {
        return "EVENT_LEVEL_REWARD_" + eventId + ":" + levelId;
    }

    public static bool QuestHasReward(string questId) {
        return GameStoreData.Instance.ItemExists(GetBundleIdForQuestReward(questId));
    }

    /// <summary>
    /// Only the upper end is clamped: retry 8 gives "FIVE_MOVES_5". Values of 5 or less, including
    /// zero or negatives, pass through unchanged, so 0 gives "FIVE_MOVES_0".
    /// </summary>
    public static string GetBundleIdForMovesPack(int retryNumber) {
        if (retryNumber > 5) {
            retryNumber = 5;
        }
        
        return "FIVE_MOVES_" + retryNumber;
    }

    public static string GetUseItemIdForItemId(string itemId) {
        return itemId + "_USE";
    }

#region Get store info

    /// <summary>
    /// Returns a new dictionary copied from the bundle's map, so callers can edit the result
    /// without changing the stored bundle data.
    /// </summary>
    public static Dictionary<string, int> GetCostMapForBundleId(string bundleId) {
        if (!GameStoreData.Instance.ItemExists(bundleId)) {
            return new Dictionary<string, int>();
        }
        return new Dictionary<string, int>(GameStoreData.Instance.GetBundleInfo(bundleId).CostMap);
    }

    public static Dictionary<string, int> GetRewardMapForBundleId(string bundleId) {
        if (!GameStoreData.Instance.ItemExists(bundleId)) {
            return new Dictionary<string, int>();
        }
        return new Dictionary<string, int>(GameStoreData.Instance.GetBundleInfo(bundleId).RewardMap);
    }

    public static long GetUnlimitedLivesGrantedInMillis(string bundleId) {
        return GameStoreData.Instance.GetBundleInfo(bundleId).GrantsUnlimitedLivesMillis;
    }
    
    /// <summary>
    /// Keys come from both the reward map and the cost map. An item that appears in both ends up
    /// with one entry holding its current balance. A bundle that does not exist gives an empty map.
    /// </summary>
    public static Dictionary<string, int> GetCurrentAmountsForItemsInBundle(string bundleId) {
        Dictionary<string, int> amountMap = new Dictionary<string, int>();
        
        // First look at the rewards
        Dictionary<string, int> rewardMap = GetRewardMapForBundleId(bundleId);
        foreach(var entry in rewardMap) {
            string itemId = entry.Key;
            
            amountMap[itemId] = GameStoreData.Instance.GetItemBalance(itemId);
        }
        
        // Then look at the costs
        Dictionary<string, int> costMap = GetCostMapForBundleId(bundleId);
        foreach(var entry in costMap) {
            string itemId = entry.Key;
            
            amountMap[itemId] = GameStoreData.Instance.GetItemBalance(itemId);
        }

        return amountMap;
    }

    public static bool IsItemCharacterAbility(string itemId) {
        return itemId.StartsWith("CHARACTER_ABILITY");
    }
    
    /// <summary>
    /// The cheap suffix test runs first, so the inventory lookup happens only for IDs ending in
    /// "_TOKEN". After that, any character name that is a prefix of the ID counts as a match.
    /// </summary>
    public static bool IsItemCharacterToken(string itemId) {
        if (!itemId.EndsWith("_TOKEN")) {
            return false;
        }

        List<string> characterNames =
            SingletonGameObject<GameManager>.Instance.DisplayInventoryManager.GetItemsWithTag(InventoryItem.Tag.CHARACTER);
        foreach (string characterName in characterNames) {
            if (itemId.StartsWith(characterName)) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The test is a case-insensitive substring match, so the prefix can appear anywhere in the
    /// bundle ID.
    /// </summary>
    public static bool IsHardCurrencyBundle(string bundleId) {
        return bundleId.ToLower().Contains(EvtaTix.Constants.Constants.HardCurrencyPackPrefix.ToLower());
    }
#endregion
}
}
