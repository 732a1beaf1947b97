using TorneVik.Client.Services;
using TorneVik.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The in-game economy through the game's own classes, against the game-server stand-in.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class EconomyTests
    {
        [Fact]
        public void TheXPManifestGivesTheLevelAnXPTotalReachesAndWhatEachLevelUpGrants()
        {
            using (var host = new ServicesHost())
            {
                host.SignUp("xp@example.com", "secret");
                // As TorneVikBootstrap registers it once the services are up.
                CommonServiceFactory.Register(new PantheonNetworkRequestFactory());
                var xp = new XPDataManager();
                XPDataManager loaded = null;
                // The listener is attached before LoadLatestData so the loaded event cannot be
                // missed.
                Events.EventDelegate<XPDataManager.XPDataLoadedEvent> onLoaded = e => loaded = e.Manager;
                Events.Instance.AddListener(onLoaded);
                try
                {
                    xp.LoadLatestData();
                    Assert.True(ServicesHost.RunUntil(() => xp.DataReady));
                }
                finally
                {
                    // Removed in finally so a failed wait does not leave the handler on the shared
                    // Events instance for later tests.
                    Events.Instance.RemoveListener(onLoaded);
                }

                Assert.Same(xp, loaded);
                // The manifest's totals (0, 100, 250, 500) become the XP each level takes.
                Assert.Equal(1, xp.GetLevelForXP(99));
                // 100 is exactly the second total, so it already counts as level 2; 499 stays
                // below 500, so it is level 3.
                Assert.Equal(2, xp.GetLevelForXP(100));
                Assert.Equal(3, xp.GetLevelForXP(499));
                // Level 2 starts at 100 and level 3 at 250: 250 - 100 = 150.
                Assert.Equal(150, xp.GetXPRequiredToReachNextLevel(2));
                // Four totals give four levels.
                Assert.Equal(4, xp.GetMaxLevel());
                Assert.Equal(new[] { "Gem", "Life" }, xp.GetLevelUpDataForLevel(3).Rewards);
                Assert.Equal(3, xp.GetLevelRequiredForCommodity("Life"));
                // A commodity no level grants comes back as 5, one past the maximum level of 4.
                Assert.Equal(5, xp.GetLevelRequiredForCommodity("NoSuchReward"));
            }
        }

        /// <summary>
        /// Buys the Main storefront's SingleBreakerPack (30 gems for 3 single breakers) with the gems the server
        /// holds, as the store does; what the callback was handed, or null when it was not called.
        /// </summary>
        private static InventoryAdjustmentDto PurchaseWithGems(ServicesHost host, int gems)
        {
            host.SignUp("gems@example.com", "secret");
            CommonServiceFactory.Register(new PantheonNetworkRequestFactory());
            // The gem balance is set on the server directly, since the purchase is checked there
            // against the pack's 30-gem price.
            host.Server.State.Inventory["Gem"] = gems;
            InventoryAdjustmentDto credited = null;
            // The callback runs only when the server credits the purchase, so the wait below needs
            // the inventory reload only when credited is set.
            new PurchaseManager().PurchaseWithGems("SingleBreakerPack", credit => credited = credit);
            // The purchase, then the inventory that PurchaseManager reloads after it.
            Assert.True(ServicesHost.RunUntil(() => host.Server.State.Log.Contains("POST store/internal/purchase")
                && (credited == null || host.Server.State.Log.Contains("GET inventory/me/inventory"))));
            // The condition never holds, so the host is pumped for the whole 0.5 limit, letting
            // any late callback or request land before the result is read.
            ServicesHost.RunUntil(() => false, 0.5);
            return credited;
        }

        [Fact]
        public void AGemPurchaseTakesTheGemsGivesTheItemsAndReloadsTheInventory()
        {
            using (var host = new ServicesHost())
            {
                // 50 gems less the pack's 30 leaves 20, and the pack adds 3 single breakers.
                InventoryAdjustmentDto credited = PurchaseWithGems(host, 50);

                Assert.Equal("SingleBreaker", Assert.Single(credited.Adjustments).CommodityKey);
                Assert.Equal(20, host.Server.State.Inventory["Gem"]);
                Assert.Equal(3, host.Server.State.Inventory["SingleBreaker"]);
                Inventory inventory = CommonServiceFactory.GetService<InventoryService>().Inventory;
                Assert.Equal(20, inventory.GetQuantity("Gem"));
                Assert.Equal(3, inventory.GetQuantity("SingleBreaker"));
            }
        }

        [Fact]
        public void AGemPurchaseWithTooFewGemsIsRefusedWithNothingTakenOrGiven()
        {
            using (var host = new ServicesHost())
            {
                // 29 is one short of 30: the server refuses and the callback is never called, so
                // null comes back.
                Assert.Null(PurchaseWithGems(host, 29));

                Assert.Equal(29, host.Server.State.Inventory["Gem"]);
                Assert.False(host.Server.State.Inventory.ContainsKey("SingleBreaker"));
                // A refused purchase triggers no inventory reload.
                Assert.DoesNotContain("GET inventory/me/inventory", host.Server.State.Log);
            }
        }

        [Fact]
        public void AWeightedTableDrawsEachEntryByItsWeight()
        {
            // The fixed seed 7 makes the 4000 draws repeatable from run to run.
            var table = new WeightedTable<string>(0, new System.Random(7));
            // An entry weighted 0 must never be drawn.
            table.Add("never", 0);
            table.Add("rare", 1);
            table.Add("common", 3);

            int common = 0;
            // With weights 1 and 3, common should come up about 3 in 4 times, so around 3000 of
            // 4000 draws.
            for (int i = 0; i < 4000; ++i)
            {
                string drawn = table.Get();
                Assert.NotEqual("never", drawn);
                if (drawn == "common")
                {
                    ++common;
                }
            }
            // Three of every four draws, give or take.
            Assert.InRange(common, 2800, 3200);
        }

        [Fact]
        public void ALevelUpRewardTableRollsItsSpreadOfDistinctIdsByWeight()
        {
            // Spreads choose how many ids are rolled. For Characters the only spread is 1 and hero
            // weighs 0, which leaves sidekick. For Items spread 3 weighs 0, so 2 ids are rolled,
            // and Coin weighs 0, which leaves exactly Gem and Life.
            var table = Newtonsoft.Json.JsonConvert.DeserializeObject<LevelUpRewardTable>(@"{
                ""Characters"": { ""Spreads"": [ { ""Value"": 1, ""Weight"": 1 } ],
                                ""IDs"": [ { ""Value"": ""hero"", ""Weight"": 0 }, { ""Value"": ""sidekick"", ""Weight"": 5 } ] },
                ""Items"": { ""Spreads"": [ { ""Value"": 3, ""Weight"": 0 }, { ""Value"": 2, ""Weight"": 4 } ],
                           ""IDs"": [ { ""Value"": ""Gem"", ""Weight"": 1 }, { ""Value"": ""Life"", ""Weight"": 9 }, { ""Value"": ""Coin"", ""Weight"": 0 } ] } }");
            // Init runs after deserialization and before any CalculateRewards call.
            table.Init();

            for (int roll = 0; roll < 20; ++roll)
            {
                LevelUpRewardTable.Rewards rewards = table.CalculateRewards();
                Assert.Equal(new[] { "sidekick" }, rewards.CharacterIds);
                // Two ids, each at most once, never the one weighted 0.
                Assert.Equal(new[] { "Gem", "Life" }, System.Linq.Enumerable.OrderBy(rewards.ItemIds, id => id));
            }
        }

        [Fact]
        public void EveryOfferedBoosterHasACommodityKeyThatMapsBackToIt()
        {
            var offered = EvtaTix.Match.Core.BoosterUtils.AvailableOrderedNormalBoosters;
            offered.AddRange(EvtaTix.Match.Core.BoosterUtils.AvailableOrderedPreLevelBoosters);
            foreach (var type in offered)
            {
                // Every offered booster must have a non-empty key that maps back to the same
                // booster type.
                string key = InventoryUtils.GetCommodityKeyForBoosterType(type);
                Assert.NotEqual(string.Empty, key);
                Assert.Equal(type, InventoryUtils.GetBoosterTypeForCommodityKey(key));
            }
            // An unknown key maps to INVALID.
            Assert.Equal(EvtaTix.Match.Core.BoosterType.INVALID, InventoryUtils.GetBoosterTypeForCommodityKey("NoSuchBooster"));
        }
    }
}
