/*
 * Tests the economy tools against the shipped economy files read from the Economy folder under
 * Application.dataPath. One test runs the game-side validator on the shipped core economy, then on
 * a copy with one bundle's cost changed, and expects the first failure's message. Two tests boot
 * the RandomLevelEditor scene with an input script over a temporary folder added to
 * Player.Folders. They step frames, then clear the folders and the edit-mode flag so a later test
 * does not start with them. The other two call the editor's file checks directly, setting the
 * region folder before AllFilesUnitTest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EconomyEditorSpace;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The economy tools (001) over the shipped economy: the validator the game's economy service runs, the
    /// economy editor's checks of all its files, and the editor itself run by its input script.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class ToolsEconomyTests
    {
        /// <summary>
        /// Each call reads the file anew, so a test can parse and change its own copy without
        /// touching what another test reads.
        /// </summary>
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
            // Passing means RunTests returns without throwing; any exception from the shipped data
            // fails the test.
            EconomyUnitTests.EconomyUnitTest.RunTests(service);

            // An in-game bundle paid with an item that is no transaction cost.
            var broken = new EconomyUnitTests.ClientGameDataService();
            JObject brokenEconomy = JObject.Parse(economy);
            // Only this bundle's cost changes, to two ROW_BREAKER, so the first broken rule met is
            // the one naming COLUMN_BREAKER_3.
            brokenEconomy["inGameBundles"]["COLUMN_BREAKER_3"]["cost"] = new JObject { ["ROW_BREAKER"] = 2 };
            broken.LoadEconomyFromJson(brokenEconomy.ToString());
            // Assert.Throws matches the exact type System.Exception, so a subclass thrown here
            // would fail the test.
            Exception failure = Assert.Throws<Exception>(() => EconomyUnitTests.EconomyUnitTest.RunTests(broken));
            Assert.Equal("Bundle COLUMN_BREAKER_3", failure.Message);
        }

        [Fact]
        public void TheEconomyEditorLoadsTheEconomyTakesAChangedCostByItsInputScriptAndSavesItOnceTheChecksPass()
        {
            // The economy's folder as the editor's project holds it: Data/Economy, with Resources/Regions two folders up.
            string assets = Path.Combine(Path.GetTempPath(), "tools-tests-economy-" + Path.GetRandomFileName());
            // The random folder name gives each run a new project, so a save from an earlier run
            // cannot satisfy the assertion below.
            string economy = Path.Combine(assets, "Data", "Economy");
            Directory.CreateDirectory(economy);
            Directory.CreateDirectory(Path.Combine(assets, "Resources", "Regions"));
            foreach (string file in new[] { "core_economy.json", "character_economy.json" })
                File.WriteAllText(Path.Combine(economy, file), ShippedEconomy(file));
            // Region1 is copied from the game's resources to the Resources/Regions folder two
            // levels above Data/Economy, where the editor's project keeps its regions.
            File.WriteAllText(Path.Combine(assets, "Resources", "Regions", "Region1.bytes"), Resources.Load<TextAsset>("Regions/Region1").text);

            // The finally block clears this folder and resets IsEditMode even when the boot or a
            // step throws.
            Player.Folders.Add(economy);
            try
            {
                Player.Boot("RandomLevelEditor", File.ReadAllLines(ToolsTests.ToolsData("economy_editor.txt")));
                // The script's clicks are timed by frame, so all of them must fall within these 30
                // steps.
                for (int i = 0; i < 30; i++) EngineHost.Step();
            }
            finally
            {
                Player.Folders.Clear();
                EvtaTix.LevelEditor.LevelEditorManager.IsEditMode = false;
            }

            string saved = File.ReadAllText(Path.Combine(economy, "core_economy.json"));
            // The value is read back from the saved file, so 600 shows that the script's change
            // was written to disk.
            Assert.Equal(600, JsonConvert.DeserializeObject<EconomyData>(saved).buildableBundles["R1_BUILDABLE_1"].cost["SOFT_CURRENCY"]);
        }

        [Fact]
        public void TheEconomyEditorOnAFolderWithNoEconomyFileWarnsThatItCouldNotLoadItAndClosesTheBrowser()
        {
            string empty = Path.Combine(Path.GetTempPath(), "tools-tests-no-economy-" + Path.GetRandomFileName());
            Directory.CreateDirectory(empty);
            Player.Folders.Add(empty);
            try
            {
                // A single click opens the economy; with no economy file in the folder, 15 frames
                // are enough for the warning to appear and the browser to close.
                Player.Boot("RandomLevelEditor", new[] { "5 click RandomLevelEditor/StartupMenu/EconomyOpenBtn" });
                for (int i = 0; i < 15; i++) EngineHost.Step();
            }
            finally
            {
                Player.Folders.Clear();
                EvtaTix.LevelEditor.LevelEditorManager.IsEditMode = false;
            }

            Assert.False(EvtaTix.LevelEditor.FileBrowserController.Instance.IsBrowserOpen);
            // Assert.Single fails if there is no Warning(Clone) text or more than one.
            UnityEngine.UI.Text warning = Assert.Single(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.name == "Warning(Clone)");
            Assert.StartsWith("Could not load " + empty, warning.text);
        }

        [Fact]
        public void TheEconomyEditorsChecksPassTheShippedFilesAndWarnOfALevelRewardThatCosts()
        {
            EngineHost.Reset();
            string folder = Path.Combine(Application.dataPath, "Economy");
            // Resolves two levels up from the Economy folder and appends Resources/Regions/, the
            // same layout the editor test builds under Data/Economy.
            string regions = Path.GetFullPath(Path.Combine(folder, "../../")) + "/Resources/Regions/";
            Directory.CreateDirectory(regions);
            File.WriteAllText(Path.Combine(regions, "Region1.bytes"), Resources.Load<TextAsset>("Regions/Region1").text);

            // Builds a new checker on each call and pairs the given core data with the shipped
            // character economy; an empty list means every check passed.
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
            // A cost on a level reward should produce exactly one warning, naming the file and the
            // bundle.
            economy.levelRewardBundles["LEVEL_REWARD_1_2"].cost = new Dictionary<string, int> { { "HARD_CURRENCY", 1 } };
            Assert.Equal(new[] { "core_economy.json: LEVEL_REWARD_1_2 has a cost and it should not." }, Check(economy));
        }

        [Fact]
        public void TheEconomyEditorsChecksOverAFolderWithNoRegionFilesWarnThatNoneWasFound()
        {
            // The expected message repeats this path, trailing slash included, so the check must
            // echo the path exactly as it was given.
            string regions = Path.Combine(Path.GetTempPath(), "tools-tests-no-regions-" + Path.GetRandomFileName()) + "/";
            Directory.CreateDirectory(regions);

            var checks = new EconomyEditorUnitTesting.EconomyEditorUnitTest();
            checks.AddEconomyData("core_economy.json", JsonConvert.DeserializeObject<EconomyData>(ShippedEconomy("core_economy.json")));
            checks.AddEconomyData("character_economy.json", JsonConvert.DeserializeObject<EconomyData>(ShippedEconomy("character_economy.json")));
            checks.AssignRegionFilePath(regions);

            Assert.Equal(new[] { "No region files found at " + regions }, checks.AllFilesUnitTest());
        }
    }
}
