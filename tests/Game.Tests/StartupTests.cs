using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using TorneVik.Client.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start-up chain (001): the phase tracker StartupManager waits on, and the game started as the player
    /// starts it, from FirstSceneManager, against the game-server stand-in.
    /// </summary>
    /// <summary>
    /// What is one per process and starts anew with each launch of the game on a device: the client services, the
    /// game's event hub (Events, whose listeners a launch's managers leave behind) and the language sources (the
    /// languages bundle another launch added). A test that starts the game calls New first (another test's game may
    /// have left them running) and End once done.
    /// </summary>
    public static class GameLaunch
    {
        public static void New()
        {
            End();
            typeof(Events).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(Events), true));
            ((System.Collections.IList)typeof(I2.Loc.LocalizationManager).GetField("Sources", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }

        /// <summary>
        /// A launch on a new install: nothing kept on the device (its files and player prefs), as the guest user an
        /// earlier test's game kept there is unknown to a new game server.
        /// </summary>
        public static void NewInstall()
        {
            New();
            if (System.IO.Directory.Exists(Application.persistentDataPath))
            {
                System.IO.Directory.Delete(Application.persistentDataPath, true);
            }
            PlayerPrefs.DeleteAll();
        }

        /// <summary>A tap on the object at the path, as the input script gives it, next frame; then frames for its answer.</summary>
        public static void Tap(string path, int frames = 3)
        {
            EngineHost.SetInputScript(new[] { (Time.frameCount + 1) + " click " + path });
            EngineHost.Run(frames);
        }

        public static void End()
        {
            if (TorneVikServices.IsInitialized)
            {
                TorneVikServices.ShutDown();
            }
        }
    }

    [Collection(UnityEngineCollection.Name)]
    public class StartupTests : IDisposable
    {
        private enum Phase
        {
            ConnectionTest,
            Authentication,
            GameVariables,
        }

        private Server _server;

        public void Dispose()
        {
            if (_server == null)
            {
                return;
            }
            GameLaunch.End();
            EngineHost.Quit();
            EngineHost.PaceRealTime = false;
            _server.Stop();
        }

        /// <summary>The player's start with the input script given, against a new game server stand-in.</summary>
        private void Boot(params string[] inputScript)
        {
            Boot(true, inputScript);
        }

        /// <summary>The player's start; with serverUp false nothing listens where the server would be.</summary>
        private void Boot(bool serverUp, params string[] inputScript)
        {
            GameLaunch.New();
            _server = Server.Start();
            if (!serverUp)
            {
                _server.Stop();
            }
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
            EngineHost.PaceRealTime = true;
            Player.Boot(Player.FirstScene, inputScript);
            Assert.True(EngineHost.RunUntil(() => Events.Instance != null && SingletonGameObject<StartupManager>.Exists, 60));
        }

        [Fact]
        public void ThePhaseTrackerCompletesOnceAndOnlyWhenEveryPhaseIsMarked()
        {
            int completions = 0;
            var marked = new List<Phase>();
            var tracker = new CompletionTracker<Phase>(() => completions++);
            tracker.OnPhaseCompleted = marked.Add;

            tracker.MarkConditionComplete(Phase.GameVariables);
            tracker.MarkConditionComplete(Phase.ConnectionTest);
            // A phase marked twice counts once, so the tracker still waits for Authentication.
            tracker.MarkConditionComplete(Phase.ConnectionTest);

            Assert.Equal(0, completions);
            Assert.False(tracker.AllConditionsMet);
            Assert.Equal(new[] { Phase.GameVariables, Phase.ConnectionTest }, marked);

            tracker.MarkConditionComplete(Phase.Authentication);
            tracker.MarkConditionComplete(Phase.Authentication);

            Assert.Equal(1, completions);
            Assert.True(tracker.AllConditionsMet);
            Assert.Equal(100f, tracker.PercentPhasesComplete);
        }

        [Fact]
        public void FromTheFirstSceneTheStartUpCompletesAndPlayTappedEarlyOpensTheFirstRegionsMap()
        {
            // The play button is tapped while the start-up still runs: the map waits for the start-up.
            Boot("30 click StartupScreen/PlayButton");
            bool startupComplete = false;
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);

            Assert.True(EngineHost.RunUntil(() => startupComplete, 1800));
            Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.FirstMapScene && SingletonGameObject<MapController>.Exists, 600));
            EngineHost.Run(10);

            Assert.Equal(GameSceneManager.SceneType.MapScene, SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType);
            Assert.Equal(1, SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
            // The store's data came before the player's inventory, which is read against it.
            Assert.Equal(50, EvtaTix.Store.GameStoreData.Instance.GetHardCurrencyBalance());
            Assert.Null(UnityEngine.Object.FindObjectOfType<ErrorPopupController>());
        }

        [Fact]
        public void WithABenchmarkModeResourceTheStartUpIsSentAsABenchmarkModuleAndTheMapStillLoads()
        {
            string mode = System.IO.Path.Combine(ResourcesFolder(), "benchmark_mode.txt");
            System.IO.File.WriteAllText(mode, "{\"Mode\":\"low_end\"}");
            var log = new System.IO.StringWriter();
            System.IO.TextWriter console = Console.Out;
            Console.SetOut(log);
            try
            {
                Boot("30 click StartupScreen/PlayButton");
                Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.FirstMapScene && SingletonGameObject<MapController>.Exists, 2400));
            }
            finally
            {
                System.IO.File.Delete(mode);
                Console.SetOut(console);
            }

            Assert.Contains("Cymetec: event load_start {storefront_id=Default, benchmark_mode=low_end}", log.ToString());
            Assert.Contains("Cymetec: event benchmarkmodule {module_id=Module_Startup,", log.ToString());
        }

        [Fact]
        public void APhaseTheServerFailsOpensTheErrorPopupWhoseRetryRestartsTheStartUp()
        {
            Boot();
            // The game variables fail, as a transaction error, until the error popup is up.
            bool failing = true;
            string variables = System.IO.File.ReadAllText(System.IO.Path.Combine(ResourcesFolder(), "Variables", "variables.json"));
            _server.Get("assets/{version}/Variables/variables.json", r => failing
                ? new RawReply { Body = new byte[0], StatusCode = 500 }
                : new RawReply { Body = System.Text.Encoding.UTF8.GetBytes(variables) }, needsUser: false);
            bool restarted = false, startupComplete = false;
            Events.Instance.AddListener<ApplicationRestartEvent>(e => restarted = true);
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);

            Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<ErrorPopupController>() != null, 1800));
            Assert.False(startupComplete);
            // Before the languages bundle, the popup's text comes from the game's own language source.
            var popup = UnityEngine.Object.FindObjectOfType<ErrorPopupController>();
            Assert.Equal("Could not reach the server. Check your connection and try again.", popup.transform.Find("Text").GetComponent<Text>().text);
            Assert.Equal("Retry", popup.transform.Find("Button/Label").GetComponent<Text>().text);
            failing = false;
            Button retry = popup.GetComponentInChildren<Button>();
            retry.onClick.Invoke();

            Assert.True(EngineHost.RunUntil(() => restarted && startupComplete, 1800));
            Assert.Equal("Startup", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void WithTheServerDownTheStartUpShowsTheOfflineNoticeWithItsRetryButton()
        {
            Boot(false);
            bool startupComplete = false;
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);

            // The services' own notice (no label given) comes first; the start-up's, once its connection test
            // fails, offers the restart under the game's own language source's "Retry".
            Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<OfflineNoticePopupController>()?.transform
                .Find("Button/Label").GetComponent<Text>().text == "Retry", 1800));
            Assert.False(startupComplete);
        }

        private static string ResourcesFolder()
        {
            for (var dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string resources = System.IO.Path.Combine(dir.FullName, "001_EvtaTix", "Resources");
                if (System.IO.Directory.Exists(resources)) return resources;
            }
            throw new InvalidOperationException("001_EvtaTix/Resources not found");
        }

        [Fact]
        public void AClientBelowTheServersMinimumVersionIsAskedToUpdateAndTheStartUpStops()
        {
            Boot();
            // The server's game variables, for every build, ask for a build above this client's.
            int minimum = SingletonGameObject<GameManager>.Instance.ClientBuildNumber + 1;
            string variables = "{\"0\": {\"allowUnlimitedLives\": false, \"minClientVersion\": " + minimum + "}}";
            _server.Get("assets/{version}/Variables/variables.json", r => new RawReply { Body = System.Text.Encoding.UTF8.GetBytes(variables) }, needsUser: false);
            bool startupComplete = false;
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);

            Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<ClientUpdatePopupController>() != null, 1800));
            EngineHost.Run(120);

            Assert.Equal(minimum, SingletonGameObject<GameManager>.Instance.GameVariables.MinimumClientVersion);
            Assert.False(startupComplete);
            Assert.Equal("Startup", SceneManager.GetActiveScene().name);
        }
    }
}
