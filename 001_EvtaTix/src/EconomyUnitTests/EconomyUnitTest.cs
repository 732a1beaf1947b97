/*
 * Loads economy JSON into lookup tables and checks them against a fixed set of consistency rules.
 * ClientGameDataService.LoadEconomyFromJson deserializes an EconomyData, turns its item-to-tags
 * map into tag-to-items lists, copies the exchange rates, and merges each bundle category into a
 * per-BundleType dictionary keyed by bundle id. EconomyUnitTest.RunTests stores the service in a
 * static field and then runs each check in order, reading only through the service's getters, so
 * the service must be loaded before the run. The first failing check throws, which ends the run.
 */
using System;
using System.Collections.Generic;

namespace EconomyUnitTests
{
  public class RewardTableEntry
  {
    public int weight;
    public Dictionary<string, string> rewardMap;
  }

  public class Bundle
  {
    public string id;

    /// <summary>
    /// Starts empty so the checks can read Count and enumerate a bundle whose JSON omits cost,
    /// reward or rewardTable.
    /// </summary>
    public Dictionary<string, int> cost = new Dictionary<string, int>();

    public Dictionary<string, int> reward = new Dictionary<string, int>();

    public List<RewardTableEntry> rewardTable = new List<RewardTableEntry>();
  }

  public class ClientGameDataService
  {
    /// <summary>
    /// Filled only by AppendBundleMap; a category with no bundles has no key here.
    /// </summary>
    private Dictionary<BundleType, Dictionary<string, Bundle>> bundles = new Dictionary<BundleType, Dictionary<string, Bundle>>();

    /// <summary>
    /// Inverse of the JSON's item-to-tags map: each tag lists the items carrying it, in load order,
    /// and a tag no item carries has no key.
    /// </summary>
    private Dictionary<EvtaTix.Store.InventoryItem.Tag, List<string>> itemsByTag = new Dictionary<EvtaTix.Store.InventoryItem.Tag, List<string>>();

    // Key is the currency and Value is the exchange (aka COIN : 1.0)
    private Dictionary<string, int> itemExchangeRates = new Dictionary<string, int>();    

    /// <summary>
    /// Throws KeyNotFoundException when the id is absent, including when the type has no bundles,
    /// since getBundlesByType then returns an empty map.
    /// </summary>
    public Bundle getBundleById(BundleType bundleType, string bundleId)
    {
      return getBundlesByType(bundleType)[bundleId];
    }

    /// <summary>
    /// Throws KeyNotFoundException for an item with no rate.
    /// </summary>
    public int getExchangeRate(string inventoryItem)
    {
      return getExchangeRates()[inventoryItem];
    }

    /// <summary>
    /// The empty dictionary for an unloaded type is new on each call and is not stored, so adding
    /// to it leaves the service unchanged.
    /// </summary>
    public Dictionary<string, Bundle> getBundlesByType(BundleType bundleType)
    {
      if (!bundles.ContainsKey(bundleType))
      {
        return new Dictionary<string, Bundle>();
      }

      return bundles[bundleType];
    }

    /// <summary>
    /// Unlike getBundlesByType, a tag that no item carries throws KeyNotFoundException rather than
    /// giving an empty list.
    /// </summary>
    public List<string> getItemsByTag(EvtaTix.Store.InventoryItem.Tag tag)
    {
      return itemsByTag[tag];
    }

    /// <summary>
    /// Returns the field itself, so callers see and can change the service's rates.
    /// </summary>
    public Dictionary<string, int> getExchangeRates()
    {
      return itemExchangeRates;
    }

    /// <summary>
    /// Loads all the game data from the raw json text string instead of from Json config files
    /// </summary>
    /// <param name="inputJson">The raw json text string to use for deserialization</param>
    public void LoadEconomyFromJson(string inputJson)
    {
      EconomyData economyData = CreateEconomyData(inputJson);

      if (economyData.itemTags != null)
      {
        foreach (KeyValuePair<string, List<string>> entry in economyData.itemTags)
        {
          string item = entry.Key;
          List<string> tags = entry.Value;

          foreach (string tagString in tags)
          {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a string that
            // names no Tag member, which stops the load partway. Example: item ROW_BREAKER with
            // tags [TRANSACTION_REWARD] appends ROW_BREAKER to itemsByTag[TRANSACTION_REWARD],
            // creating that list on first use.
            EvtaTix.Store.InventoryItem.Tag tag = (EvtaTix.Store.InventoryItem.Tag)Enum.Parse(typeof(EvtaTix.Store.InventoryItem.Tag), tagString);
            if (!itemsByTag.ContainsKey(tag))
            {
              itemsByTag[tag] = new List<string>();
            }
            itemsByTag[tag].Add(item);
          }
        }
      }

      if (economyData.exchangeRates != null)
      {
        foreach (KeyValuePair<string, int> entry in economyData.exchangeRates)
        {
          // Add throws ArgumentException when a rate for the same item is already held, so loading
          // two JSON texts that share an item stops here.
          itemExchangeRates.Add(entry.Key, entry.Value);
        }
      }

      // Each call merges into the bundles already held for that type; a null category is skipped.
      AppendBundleMap(BundleType.IAP, economyData.iapBundles);
      AppendBundleMap(BundleType.IN_GAME, economyData.inGameBundles);
      AppendBundleMap(BundleType.BUILDABLE, economyData.buildableBundles);
      AppendBundleMap(BundleType.LEVEL_REWARD, economyData.levelRewardBundles);
      AppendBundleMap(BundleType.LOGIN_BONUS, economyData.loginBonusBundles);
      AppendBundleMap(BundleType.QUEST_REWARD, economyData.questRewardBundles);
      AppendBundleMap(BundleType.GUILD_REWARD, economyData.guildRewardBundles);
      AppendBundleMap(BundleType.DAILY_SPIN, economyData.dailySpinBundles);
    }

    private void AppendBundleMap(BundleType bundleType, Dictionary<string, Bundle> bundleMap)
    {
      if (bundleMap == null)
      {
        return;
      }

      Dictionary<string, Bundle> existingBundles = bundles.ContainsKey(bundleType) ? bundles[bundleType] : new Dictionary<string, Bundle>();
      foreach (string id in bundleMap.Keys)
      {
        // The duplicate is logged before the Add below, which then throws ArgumentException for
        // the same id, so the log names the key that stopped the load.
        if (existingBundles.ContainsKey(id))
        {
          UnityEngine.Debug.LogError("Duplicate key " + id + " detected for type " + bundleType);
        }
        // In the JSON the id exists only as the dictionary key; copying it onto the bundle lets
        // checks that iterate Values name the bundle in messages.
        bundleMap[id].id = id;
        existingBundles.Add(id, bundleMap[id]);
      }

      // Needed when the type had no entry, because existingBundles is then a new dictionary.
      bundles[bundleType] = existingBundles;
    }


    /// <summary>
    /// Shape of the economy JSON: one bundle map per category keyed by bundle id, plus item tags
    /// and integer exchange rates. A category missing from the JSON stays null and AppendBundleMap
    /// skips it.
    /// </summary>
    private class EconomyData
    {
      public Dictionary<string, Bundle> inGameBundles;
      public Dictionary<string, Bundle> iapBundles;
      public Dictionary<string, Bundle> buildableBundles;
      public Dictionary<string, Bundle> levelRewardBundles;
      public Dictionary<string, Bundle> loginBonusBundles;
      public Dictionary<string, Bundle> questRewardBundles;
      public Dictionary<string, Bundle> guildRewardBundles;
      public Dictionary<string, Bundle> dailySpinBundles;

      public Dictionary<string, List<string>> itemTags = new Dictionary<string, List<string>>();
      public Dictionary<string, int> exchangeRates = new Dictionary<string, int>();
    }

    /// <summary>
    /// Any deserialization failure is rethrown as a new Exception that carries the original as its
    /// inner exception.
    /// </summary>
    private EconomyData CreateEconomyData(string inputJson)
    {
      try
      {
        UnityEngine.JsonUtility.FromJson<EconomyData>(inputJson);

        return Newtonsoft.Json.JsonConvert.DeserializeObject<EconomyData>(inputJson);
      }
      catch (Exception e)
      {
        throw new Exception("Exception deserializing economy json", e);
      }
    }
  }

  public static class EconomyUnitTest
  {
    private static ClientGameDataService gameDataService;

    /// <summary>
    /// Checks run in this order and the first failed assertion throws, so later checks do not run.
    /// The first check also needs the TRANSACTION_COST, TRANSACTION_REWARD, COLLECTABLE and
    /// CHEST_REWARD tags to exist, because getItemsByTag throws for an absent tag.
    /// </summary>
    public static void RunTests(ClientGameDataService _gameDataService)
    {
      gameDataService = _gameDataService;
      loadFromDefaultResourceSucceeds();
      verifyAllBundlesAreValid();
      verifyAllInGameCostsAreValid();
      verifyAllInGameRewardsHaveTransactionRewardTag();
      verifyAllLevelRewardsHaveLevelRewardTag();
      verifyAllLevelRewardBundlesAreRewardOnly();
      verifyAllBuildlableBundleCostsHaveExchangeRate();
      verifyAllLoginBonusBundlesAreRewardOnly();
      verifyAllQuestRewardsHaveQuestRewardTag();
      verifyAllQuestRewardBundlesAreRewardOnly();
      verifyAllGuildRewardsHaveGuildRewardTag();
      verifyAllGuildRewardsAreRewardOnly();
      verify3DifficultiesForEachLevel();
    }

    /// <summary>
    /// Walks every BundleType value, and a type with no bundles yields an empty map. A bundle
    /// passes the first assertion if any one of cost, reward or rewardTable is non-empty; each cost
    /// and reward amount must then be at least 1, so an amount of 0 fails.
    /// </summary>
    private static void verifyAllBundlesAreValid()
    {
      foreach (BundleType bundleType in Enum.GetValues(typeof(BundleType)))
      {
        foreach (Bundle bundle in gameDataService.getBundlesByType(bundleType).Values)
        {
          assertThat(bundle.cost.Count > 0 || bundle.reward.Count > 0 || bundle.rewardTable.Count > 0, "Bundle must define cost or reward or rewardTable: " + bundle.id);
          foreach (KeyValuePair<string, int> entry in bundle.cost)
          {
            assertThat(!string.IsNullOrEmpty(entry.Key) && entry.Value > 0, "Bundle entry must define item name and amount greater than 0 " + bundle.id + " " + entry.Key);
          }
          foreach (KeyValuePair<string, int> entry in bundle.reward)
          {
            assertThat(!string.IsNullOrEmpty(entry.Key) && entry.Value > 0, "Bundle entry must define item name and amount greater than 0 " + bundle.id + " " + entry.Key);
          }
        }
      }
    }

    private static void loadFromDefaultResourceSucceeds()
    {
      List<string> transactionCosts = gameDataService.getItemsByTag(EvtaTix.Store.InventoryItem.Tag.TRANSACTION_COST);
      assertThat(transactionCosts.Contains("HARD_CURRENCY"), "HARD_CURRENCY");

      List<string> transactionRewards = gameDataService.getItemsByTag(EvtaTix.Store.InventoryItem.Tag.TRANSACTION_REWARD);
      assertThat(transactionRewards.Contains("COLUMN_BREAKER"), "TRANSACTION_REWARD");
      assertThat(transactionRewards.Contains("ROW_BREAKER"), "TRANSACTION_REWARD");

      // These results are not read, but the lookups throw KeyNotFoundException when no item
      // carries COLLECTABLE or CHEST_REWARD, so they still act as checks.
      List<string> collectables = gameDataService.getItemsByTag(EvtaTix.Store.InventoryItem.Tag.COLLECTABLE);
      List<string> chestRewards = gameDataService.getItemsByTag(EvtaTix.Store.InventoryItem.Tag.CHEST_REWARD);
    }

    private static void verifyAllInGameCostsAreValid()
    {
      foreach (KeyValuePair<string, Bundle> entry in gameDataService.getBundlesByType(BundleType.IN_GAME))
      {
        string bundleId = entry.Key;
        Bundle bundle = entry.Value;
        // Each cost item of an in-game bundle must carry TRANSACTION_COST; a bundle with an empty
        // cost passes.
        foreach (string itemName in bundle.cost.Keys)
        {
          assertThat(gameDataService.getItemsByTag(EvtaTix.Store.InventoryItem.Tag.TRANSACTION_COST).Contains(itemName), "Bundle " + bundleId);
        }
      }
    }

    private static void verifyAllInGameRewardsHaveTransactionRewardTag()
    {
      verifyAllBundleRewardsHaveTag(BundleType.IN_GAME, EvtaTix.Store.InventoryItem.Tag.TRANSACTION_REWARD);
    }

    private static void verifyAllLevelRewardsHaveLevelRewardTag()
    {
      verifyAllBundleRewardsHaveTag(BundleType.LEVEL_REWARD, EvtaTix.Store.InventoryItem.Tag.LEVEL_REWARD);
    }

    private static void verifyAllLevelRewardBundlesAreRewardOnly()
    {
      verifyAllBundlesAreRewardOnly(BundleType.LEVEL_REWARD);
    }

    private static void verifyAllBuildlableBundleCostsHaveExchangeRate()
    {
      foreach (Bundle bundle in gameDataService.getBundlesByType(BundleType.BUILDABLE).Values)
      {
        foreach (string cost in bundle.cost.Keys)
        {
          // Only the presence of a rate is checked; its value, 0 included, is not.
          assertThat(gameDataService.getExchangeRates().ContainsKey(cost), "Cost " + cost);
        }
      }
    }

    private static void verifyAllLoginBonusBundlesAreRewardOnly()
    {
      verifyAllBundlesAreRewardOnly(BundleType.LOGIN_BONUS);
    }

    private static void verifyAllQuestRewardsHaveQuestRewardTag()
    {
      verifyAllBundleRewardsHaveTag(BundleType.QUEST_REWARD, EvtaTix.Store.InventoryItem.Tag.QUEST_REWARD);
    }

    private static void verifyAllQuestRewardBundlesAreRewardOnly()
    {
      verifyAllBundlesAreRewardOnly(BundleType.QUEST_REWARD);
    }

    private static void verifyAllGuildRewardsHaveGuildRewardTag()
    {
      verifyAllBundleRewardsHaveTag(BundleType.GUILD_REWARD, EvtaTix.Store.InventoryItem.Tag.GUILD_REWARD);
    }

    private static void verifyAllGuildRewardsAreRewardOnly()
    {
      verifyAllBundlesAreRewardOnly(BundleType.GUILD_REWARD);
    }

    /// <summary>
    /// Each LEVEL_REWARD key other than PLAYER_INIT_BUNDLE must start with LEVEL_REWARD_ or
    /// EVENT_LEVEL_REWARD_ and split on underscores into at least four parts. Only four-part keys
    /// register a level: LEVEL_REWARD_7_2 splits into LEVEL, REWARD, 7 and 2 and adds 7, after
    /// which LEVEL_REWARD_7_1, _2 and _3 must all exist. EVENT_LEVEL_REWARD_7_2 has five parts and
    /// adds nothing, so event keys are not checked for three difficulties.
    /// </summary>
    private static void verify3DifficultiesForEachLevel()
    {
      List<string> levelsSeen = new List<string>();
      var levelRewardBundlesMap = gameDataService.getBundlesByType(BundleType.LEVEL_REWARD);
      foreach (var key in levelRewardBundlesMap.Keys)
      {
        if (key == "PLAYER_INIT_BUNDLE")
        {
          continue;
        }
        assertThat(key.StartsWith("LEVEL_REWARD_") || key.StartsWith("EVENT_LEVEL_REWARD_"), key + " does not conform to naming restrictions");
        string[] parts = key.Split('_');
        assertThat(parts.Length >= 4, key + " does not conform to naming restrictions (parts)");
        if (parts.Length == 4)
        {
          levelsSeen.Add(parts[2]);
        }
      }

      // A level seen more than once is checked once per sighting, with the same outcome each time.
      foreach (string s in levelsSeen)
      {
        for (int i = 1; i <= 3; i++)
        {
          string expectedKey = string.Format("LEVEL_REWARD_{0}_{1}", s, i);
          assertThat(gameDataService.getBundlesByType(BundleType.LEVEL_REWARD).ContainsKey(expectedKey), s + "_" + i);
        }
      }
    }

    private static void verifyAllBundlesAreRewardOnly(BundleType bundleType)
    {
      foreach (Bundle bundle in gameDataService.getBundlesByType(bundleType).Values)
      {
        // Reward-only here means an empty cost map; a reward is not required.
        assertThat(bundle.cost.Count == 0, "Bundle " + bundle.id);
      }
    }

    /// <summary>
    /// Only the reward map is checked; items inside rewardTable entries are not tested for the tag.
    /// </summary>
    private static void verifyAllBundleRewardsHaveTag(BundleType bundleType, EvtaTix.Store.InventoryItem.Tag tag)
    {
      foreach (Bundle bundle in gameDataService.getBundlesByType(bundleType).Values)
      {
        foreach (string itemName in bundle.reward.Keys)
        {
          string message = string.Format("Bundle {0} item {1} missing Tag {2}", bundle.id, itemName, tag);
          assertThat(gameDataService.getItemsByTag(tag).Contains(itemName), message);
        }
      }
    }

    /// <summary>
    /// The failure is logged before the throw, so it shows in the log even if a caller catches the
    /// exception; the message also becomes the exception text.
    /// </summary>
    private static void assertThat(bool expression, string type = "")
    {
      if (!expression)
      {
        EvtaTix.Utilities.DebugLog.LogError("Assertion failed: " + type);

        throw new System.Exception(type);
      }
    }
  }
}
