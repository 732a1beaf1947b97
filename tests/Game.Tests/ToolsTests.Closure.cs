using System;
using System.Collections.Generic;
using System.IO;
using EconomyEditorSpace;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The economy checks (001) over the shipped economy: the validator the game's economy service runs and
    /// the economy editor's checks of all its files. Their classes name the store's InventoryItem, so these
    /// tests come into the build with 001's core (Game.Tests.csproj leaves this file out until then).
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class ToolsEconomyTests
    {
        private static string ShippedEconomy(string file)
        {
            return File.ReadAllText(Path.Combine(Application.dataPath, "Economy", file));
        }

        [Fact]
        public void TheEconomyValidatorPassesTheShippedEconomyAndStopsAtTheFirstBrokenRuleWithItsMessage()
        {
            EngineHost.Reset();
            string economy = ShippedEconomy("core_economy.json");
            var service = new EconomyUnitTests.ClientGameDataService();
            service.LoadEconomyFromJson(economy);
            EconomyUnitTests.EconomyUnitTest.RunTests(service);

            // An in-game bundle paid with an item that is no transaction cost.
            var broken = new EconomyUnitTests.ClientGameDataService();
            JObject brokenEconomy = JObject.Parse(economy);
            brokenEconomy["inGameBundles"]["COLUMN_BREAKER_3"]["cost"] = new JObject { ["ROW_BREAKER"] = 2 };
            broken.LoadEconomyFromJson(brokenEconomy.ToString());
            Exception failure = Assert.Throws<Exception>(() => EconomyUnitTests.EconomyUnitTest.RunTests(broken));
            Assert.Equal("Bundle COLUMN_BREAKER_3", failure.Message);
        }

        [Fact]
        public void TheEconomyEditorsChecksPassTheShippedFilesAndWarnOfALevelRewardThatCosts()
        {
            EngineHost.Reset();
            string folder = Path.Combine(Application.dataPath, "Economy");
            string regions = Path.GetFullPath(Path.Combine(folder, "../../")) + "/Resources/Regions/";
            Directory.CreateDirectory(regions);
            File.WriteAllText(Path.Combine(regions, "Region1.bytes"), Resources.Load<TextAsset>("Regions/Region1").text);

            List<string> Check(EconomyData core)
            {
                var checks = new EconomyEditorUnitTesting.EconomyEditorUnitTest();
                checks.AddEconomyData("core_economy.json", core);
                checks.AddEconomyData("character_economy.json", JsonConvert.DeserializeObject<EconomyData>(ShippedEconomy("character_economy.json")));
                checks.AssignRegionFilePath(regions);
                return checks.AllFilesUnitTest();
            }

            EconomyData economy = JsonConvert.DeserializeObject<EconomyData>(ShippedEconomy("core_economy.json"));
            Assert.Empty(Check(economy));
            economy.levelRewardBundles["LEVEL_REWARD_1_2"].cost = new Dictionary<string, int> { { "HARD_CURRENCY", 1 } };
            Assert.Equal(new[] { "core_economy.json: LEVEL_REWARD_1_2 has a cost and it should not." }, Check(economy));
        }
    }
}
