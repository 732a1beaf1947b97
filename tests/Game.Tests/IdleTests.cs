using System;
using System.IO;
using System.Linq;
using GameServer;
using Pantheon.Common.Modules.Idle;
using TorneVik.Client.Services;
using TorneVik.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The idle mode (001) against the game-server stand-in's idle routes: its data as the client services load
    /// it, and the idle panel of the first region's map as the player opens it after the start-up. The idle
    /// classes read the machine's clock: a test that needs time to have passed sets the times the server and the
    /// device kept (the server's last check-in, the device's last idle screen) that far back.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class IdleTests : IDisposable
    {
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

        /// <summary>
        /// The game launched on a new install (nothing kept on the device) with the input script given, against a
        /// new game server stand-in.
        /// </summary>
        private void Boot(params string[] inputScript)
        {
            GameLaunch.NewInstall();
            _server = Server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
            EngineHost.PaceRealTime = true;
            Player.Boot(Player.FirstScene, inputScript);
        }

        private static IdleModeManager Idle => SingletonGameObject<GameManager>.Instance.IdleModeManager;

        private IdlePlayer ServerIdle => IdleRoutes.Player(_server.State);

        private static T Find<T>(string path) where T : Component
        {
            return GameObject.Find(path).GetComponent<T>();
        }

        /// <summary>
        /// The game launched to the first region's map, the player's idle state on the server set as the
        /// test gives it once the start-up has signed the player in; the idle mode is ready.
        /// </summary>
        private void StartMap(Action<GameState, IdlePlayer> serverIdle = null)
        {
            Boot();
            Assert.True(EngineHost.RunUntil(() => Events.Instance != null && SingletonGameObject<StartupManager>.Exists, 60));
            bool startupComplete = false;
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);
            Assert.True(EngineHost.RunUntil(() => startupComplete, 1800));

            serverIdle?.Invoke(_server.State, ServerIdle);
            SingletonGameObject<StartupManager>.Instance.OnPlayButton();
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<MapController>.Exists && Idle.Ready, 600));
            EngineHost.Run(10);
        }

        /// <summary>A returning player: the device kept its last visit to the idle screen, that long ago.</summary>
        private static void DeviceLastVisit(TimeSpan ago)
        {
            PlayerPersistenceManager.Instance.SetHasUnlockedIdleMode(true);
            PlayerPersistenceManager.Instance.SetIdleScreenLastCheckIn(DateTime.UtcNow - ago);
        }

        /// <summary>The map HUD's Idle button: the idle panel shows the player's runners.</summary>
        private static void OpenIdlePanel()
        {
            Find<Button>("Map/MapHUD/IdleButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("Map/MapHUD/IdlePanel/UnlockedPanel/Runners/IdleRunnerControl(Clone)") != null, 120));
            EngineHost.Run(5);
        }

        /// <summary>The services' inventory, as the map's location panel loads it when it starts (LocationController).</summary>
        private static void LoadInventory()
        {
            bool loaded = false;
            RequestManager.UpdateInventory(() => loaded = true);
            Assert.True(EngineHost.RunUntil(() => loaded, 300));
        }

        private static void Tap(IdleCoinSpawnerControl spawner)
        {
            spawner.OnPointerDown(new PointerEventData(EventSystem.current) { position = new Vector2(400f, 300f) });
            EngineHost.Step();
        }

        private int ServerRequests(string line)
        {
            return _server.State.Log.Count(logged => logged == line);
        }

        [Fact]
        public void TheIdleConfigAndTheRandomRewardDataLoadWithTheRunnersInUnlockOrderAndTheChestsInOrder()
        {
            using (var host = new ServicesHost())
            {
                host.SignUp("idle@example.com", "secret");
                CommonServiceFactory.Register(new PantheonNetworkRequestFactory());
                host.Server.State.IdleConfig.Runners.Reverse();
                host.Server.State.IdleConfig.Chests.Reverse();
                var loaded = 0;
                Events.EventDelegate<IdleModeDataManager.DataLoadedEvent> onLoaded = e => loaded++;
                Events.Instance.AddListener(onLoaded);

                var dataManager = new IdleModeDataManager();
                dataManager.LoadLatestData();
                Assert.True(ServicesHost.RunUntil(() => dataManager.DataReady));
                Events.Instance.RemoveListener(onLoaded);

                Assert.Equal(1, loaded);
                Assert.Equal(new[] { "Runner1", "Runner2", "Runner3" }, dataManager.GetRunnerConfig().Select(runner => runner.Key));
                Assert.Equal(new[] { 1, 2, 3 }, dataManager.GetIdleChestConfig().Select(chest => chest.Order));
                Assert.Equal(4, dataManager.GetRunnerConfigById("Runner1").Levels.Count());
                Assert.Equal(2, dataManager.GetRunnerIndexById("Runner3"));
                Assert.Equal(50, dataManager.GetRandomRewardConfig().RewardChance);
            }
        }

        [Fact]
        public void ThePlayersScriptOpensTheIdlePanelTapsTheWindowsCoinsCollectsTheChestAndLevelsUpTheRunner()
        {
            Boot(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "../../../Data/Idle/TapCollectLevelUp.input")));
            EngineHost.Run(3300);

            Assert.Equal(20, ServerIdle.TappedCoins);
            Assert.Equal("IdleChest1", ServerIdle.LastChest);
            Assert.Equal(5, _server.State.Inventory["RunnerTokens.Runner1"]);
            Assert.Equal(52, _server.State.Inventory["Gem"]);
            Assert.Equal(2, ServerIdle.RunnerLevels["Runner1"]);
        }

        [Fact]
        public void TappedCoinsAreClaimedOnceTheWindowsCapIsReachedAndCountedOnTheServerAndNoCoinSpawnsBeyondIt()
        {
            StartMap();
            OpenIdlePanel();
            var spawner = Find<IdleCoinSpawnerControl>("Map/MapHUD/IdlePanel/UnlockedPanel/CoinSpawner");
            // The first runner unlocks on the player's first visit: its level is claimed from the server. Selected,
            // it runs its lane, where its coin comes on the tick.
            Assert.Equal(1, Idle.GetRunnerById("Runner1").Level);
            var lane = GameObject.Find("Map/MapHUD/IdlePanel/UnlockedPanel/RunnerWindow").GetComponentInChildren<IdleRunnerWindowLaneControl>();
            Assert.Equal("Runner1", lane.RunnerId);
            Assert.Contains(lane.GetComponentsInChildren<IdleCoin>(), coin => coin.Type == IdleCoin.CoinType.LaneSpawned);

            for (int i = 0; i < 19; i++)
            {
                Tap(spawner);
            }
            EngineHost.Run(60);
            // Below the cap of 20 the taps wait on the device; the coins flew to the chest, which fills at 10.
            Assert.Equal(19, Idle.IdleChest.PendingTappedCoins);
            Assert.Equal(10, Idle.IdleChest.CoinsCollected);
            Assert.Equal(0, ServerRequests("POST idle/me/coins"));

            Tap(spawner);
            Assert.True(EngineHost.RunUntil(() => ServerIdle.TappedCoins == 20, 300));
            EngineHost.Run(10);
            Assert.Equal(0, Idle.IdleChest.PendingTappedCoins);
            Assert.Equal(1, ServerRequests("POST idle/me/coins"));
            Assert.Equal(10, (int)ServerIdle.Coins);
            Assert.False(Idle.CanSpawnTappedCoins);

            // The window's cap is reached: a tap spawns no coin and nothing more is counted.
            Tap(spawner);
            Assert.Empty(GameObject.Find("Map/MapHUD/IdlePanel/UnlockedPanel/Coins").GetComponentsInChildren<IdleCoin>());
            Assert.Equal(0, Idle.IdleChest.PendingTappedCoins);
        }

        [Fact]
        public void TheSelectedRunnerCatchesTheCoinsComingDownItsLaneAndTheyFillTheChest()
        {
            StartMap();
            OpenIdlePanel();
            // The selected runner's coins count only when its collider meets them on the lane: at level 1 one comes
            // every 30 s, taking the 30 s to reach the runner.
            Assert.True(Idle.GetRunnerById("Runner1").IsSelected);
            Assert.Equal(0, Idle.IdleChest.CoinsCollected);
            EngineHost.PaceRealTime = false;
            Assert.True(EngineHost.RunUntil(() => Idle.IdleChest.CoinsCollected > 0, 60 * 45));
        }

        [Fact]
        public void TheChestIsReadyWhenTheRunnersHaveRunItsCostAndTheCoinsRunWhileAwayCountOnceShown()
        {
            // The first runner at level 1 (2 coins a minute) ran a minute since the last check-in.
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.LastCheckIn = DateTime.UtcNow.AddMinutes(-1);
                DeviceLastVisit(TimeSpan.FromMinutes(1));
            });

            // The first chest costs 10 coins: 300 s at 2 a minute; the 2 coins run while away wait to be shown.
            Assert.Equal(10, Idle.IdleChest.CoinsRequired);
            Assert.Equal(2, Idle.IdleChest.OfflineCoinsCollected);
            Assert.Equal(300, Idle.CalculateSecondsUntilChestIsReady());

            // Back within half an hour, the panel spawns them as coins that fly to the chest.
            OpenIdlePanel();
            Assert.True(EngineHost.RunUntil(() => Idle.IdleChest.CoinsCollected == 2, 300));
            Assert.Equal(0, Idle.IdleChest.OfflineCoinsCollected);
            Assert.Equal(240, Idle.CalculateSecondsUntilChestIsReady());
            Assert.False(UIManager.Instance.IsPopupActive<IdleOfflineEarningsController>());
        }

        [Fact]
        public void AFullChestIsCollectedIntoTheInventoryAndTheNextChestFollows()
        {
            // The runner ran the first chest's 10 coins, which the device had shown.
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.LastCheckIn = DateTime.UtcNow.AddMinutes(-6);
                DeviceLastVisit(TimeSpan.FromMinutes(1));
                PlayerPersistenceManager.Instance.SetIdleCoinCount(10);
            });
            Assert.True(Idle.IdleChest.HasPendingRewards);
            OpenIdlePanel();
            LoadInventory();
            int gems = SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity();

            Find<Button>("Map/MapHUD/IdlePanel/UnlockedPanel/ChestPanel/_chestButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => UIManager.Instance.IsPopupActive<RewardsController>(), 300));
            RewardsController rewards = UIManager.Instance.GetActivePopup<RewardsController>();
            Assert.Equal(new[] { "RunnerTokens.Runner1 x5", "Gem x2" }, rewards.Rewards.Select(r => r.CommodityKey + " x" + r.Quantity));
            Assert.Equal(5, _server.State.Inventory["RunnerTokens.Runner1"]);

            // Closing the rewards refreshes the inventory; the second chest, 15 coins, is next.
            rewards.transform.Find("_continueButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity() == gems + 2, 300));
            Assert.Equal("IdleChest2", Idle.IdleChest.ChestId);
            Assert.Equal(15, Idle.IdleChest.CoinsRequired);
            Assert.Equal("IdleChest1", ServerIdle.LastChest);
            // The chest's tokens bring the runner's next level within reach.
            Assert.True(Idle.GetRunnerById("Runner1").HasLevelledUp);
        }

        [Fact]
        public void AChestTheDeviceShowsFullButTheServersCoinsDoNotCoverIsRefusedAndGrantsNothing()
        {
            // The device saw the chest's 10 coins; the server holds 2 by the time the collect arrives.
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.LastCheckIn = DateTime.UtcNow.AddMinutes(-6);
                DeviceLastVisit(TimeSpan.FromMinutes(1));
                PlayerPersistenceManager.Instance.SetIdleCoinCount(10);
            });
            Assert.True(Idle.IdleChest.HasPendingRewards);
            ServerIdle.Coins = 2;
            ServerIdle.LastCheckIn = DateTime.UtcNow;

            Idle.CollectChestRewards();
            Assert.True(EngineHost.RunUntil(() => ServerRequests("POST idle/me/collect") == 1, 300));
            EngineHost.Run(30);

            Assert.Null(ServerIdle.LastChest);
            Assert.False(_server.State.Inventory.ContainsKey("RunnerTokens.Runner1"));
            Assert.Equal("IdleChest1", Idle.IdleChest.ChestId);
            Assert.False(UIManager.Instance.IsPopupActive<RewardsController>());
        }

        [Fact]
        public void AfterTheRunTheRunButtonResetsTheChestAndTheRunnersRunAgain()
        {
            // The runners' four hours ran out a minute ago.
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.DemonMonkeyTime = DateTime.UtcNow.AddMinutes(-1);
            });
            Assert.True(Idle.IdleChest.NeedsReset);
            OpenIdlePanel();
            GameObject runButton = GameObject.Find("Map/MapHUD/IdlePanel/_runButton");
            Assert.True(runButton.activeSelf);

            runButton.GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => !Idle.IdleChest.NeedsReset, 300));

            Assert.InRange(Idle.IdleChest.TimeUntilReset.TotalHours, 3.9, 4.0);
            Assert.Equal(1, ServerRequests("POST idle/me/reset"));
            Assert.True(PlayerPersistenceManager.Instance.HasUnlockedIdleMode());
            EngineHost.Run(5);
            Assert.False(runButton.activeSelf);
        }

        [Fact]
        public void ARunStartedJustBeforeGoingBackToTheMapLeavesTheIdleScreenCheckInAlone()
        {
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.DemonMonkeyTime = DateTime.UtcNow.AddMinutes(-1);
            });
            OpenIdlePanel();

            // The player presses Run and goes home before the server's reply resets the chest.
            Find<Button>("Map/MapHUD/IdlePanel/_runButton").onClick.Invoke();
            Find<Button>("Map/MapHUD/HomeButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => !Idle.IdleChest.NeedsReset, 300));

            // On the map the idle screen's once-a-second check-in does not run.
            DateTime lastVisit = PlayerPersistenceManager.Instance.GetIdleScreenLastCheckIn();
            EngineHost.Run(150);
            Assert.Equal(lastVisit, PlayerPersistenceManager.Instance.GetIdleScreenLastCheckIn());
        }

        [Fact]
        public void ARunnerWithTheTokensForItsNextLevelLevelsUpFromItsLevelUpPopupAndItsProfileShowsTheNewStats()
        {
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                state.Inventory["RunnerTokens.Runner1"] = 5;
            });
            OpenIdlePanel();
            IdleRunner runner = Idle.GetRunnerById("Runner1");
            Assert.True(runner.HasLevelledUp);

            Find<Button>("Map/MapHUD/IdlePanel/UnlockedPanel/Runners/IdleRunnerControl(Clone)/_levelUpButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => Idle.GetRunnerById("Runner1").Level == 2, 300));

            Assert.Equal(2, ServerIdle.RunnerLevels["Runner1"]);
            Assert.False(Idle.GetRunnerById("Runner1").HasLevelledUp);
            Assert.Equal(3, Idle.TeamCoinsPerMinute);
            Assert.True(UIManager.Instance.IsPopupActive<IdleRunnerLevelUpController>());

            // The runner's profile shows its new level's stats.
            Find<Button>("Map/MapHUD/IdlePanel/UnlockedPanel/Runners/IdleRunnerControl(Clone)/_infoButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => UIManager.Instance.IsPopupActive<IdleRunnerProfileController>(), 120));
            Transform stats = UIManager.Instance.GetActivePopup<IdleRunnerProfileController>().transform.Find("_infoControl");
            Assert.Equal("2", stats.Find("_levelText").GetComponent<Text>().text);
            Assert.Equal("3", stats.Find("_coinsPerMinuteText").GetComponent<Text>().text);
        }

        [Fact]
        public void ARunnerWithTooFewTokensDoesNotLevelUpAndTheServerRefusesAClaimItsTokensNoLongerCover()
        {
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                state.Inventory["RunnerTokens.Runner1"] = 4;
            });
            Assert.False(Idle.GetRunnerById("Runner1").HasLevelledUp);

            // Four of the five tokens: the claim is not sent.
            Idle.ClaimNextRunnerLevel("Runner1");
            EngineHost.Run(60);
            Assert.Equal(0, ServerRequests("POST idle/me/Runner1/level"));

            // The device saw five tokens, the server holds four by the time the claim arrives: it refuses.
            _server.State.Inventory["RunnerTokens.Runner1"] = 5;
            Idle.CheckIn(true);
            Assert.True(EngineHost.RunUntil(() => Idle.GetRunnerById("Runner1").HasLevelledUp, 300));
            _server.State.Inventory["RunnerTokens.Runner1"] = 4;
            Idle.ClaimNextRunnerLevel("Runner1");
            Assert.True(EngineHost.RunUntil(() => ServerRequests("POST idle/me/Runner1/level") == 1, 300));
            EngineHost.Run(30);

            Assert.Equal(1, Idle.GetRunnerById("Runner1").Level);
            Assert.Equal(1, ServerIdle.RunnerLevels["Runner1"]);
        }

        [Fact]
        public void BackAfterHalfAnHourTheOfflineEarningsPopupShowsTheCoinsRunWhileAwayAndClosingItAddsThemToTheChest()
        {
            StartMap((state, idle) =>
            {
                idle.RunnerLevels["Runner1"] = 1;
                idle.LastCheckIn = DateTime.UtcNow.AddMinutes(-40);
                DeviceLastVisit(TimeSpan.FromMinutes(40));
            });

            OpenIdlePanel();
            Assert.True(EngineHost.RunUntil(() => UIManager.Instance.IsPopupActive<IdleOfflineEarningsController>(), 120));
            IdleOfflineEarningsController popup = UIManager.Instance.GetActivePopup<IdleOfflineEarningsController>();
            // Forty minutes at 2 a minute, up to the chest's 10.
            Assert.Equal("10", popup.transform.Find("_coinsEarned").GetComponent<Text>().text);

            popup.transform.Find("_continueButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => Idle.IdleChest.CoinsCollected == 10, 300));
            Assert.True(Idle.IdleChest.HasPendingRewards);
        }

        [Fact]
        public void ARandomRewardTappedPutsItsObstacleOnTheLaneAndTheRunnerCatchesItsLifeOrGemForTheServerToGrant()
        {
            StartMap();
            OpenIdlePanel();
            LoadInventory();
            int gems = _server.State.Inventory["Gem"], lives = _server.State.Inventory["Life"];

            // The spawner rolls every few seconds: a reward bubble shows, for a second, above the runners' window.
            EngineHost.PaceRealTime = false;
            IdleRandomRewardControl bubble = null;
            Assert.True(EngineHost.RunUntil(() => (bubble = UnityEngine.Object.FindObjectOfType<IdleRandomRewardControl>()) != null, 3600));
            EngineHost.PaceRealTime = true;
            bubble.OnPointerDown(new PointerEventData(EventSystem.current) { position = new Vector2(400f, 300f) });

            // The lane's obstacle carries the reward to the runner, whose collider meets it; the reward flies to the
            // HUD's gems or lives, and once there is claimed.
            var obstacle = GameObject.Find("Map/MapHUD").GetComponentInChildren<IdleObstacleControl>(true);
            Assert.True(obstacle.gameObject.activeSelf);
            DooberControl reward = obstacle.transform.Find("Reward").GetComponentInChildren<DooberControl>();
            Assert.NotNull(reward);
            Assert.True(EngineHost.RunUntil(() => ServerRequests("POST idle/me/randomCollect") == 1, 300));
            Assert.True(EngineHost.RunUntil(() => _server.State.Inventory["Gem"] + _server.State.Inventory["Life"] == gems + lives + 1, 300));
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity() == _server.State.Inventory["Gem"], 300));
            Assert.True(reward == null);
        }
    }
}
