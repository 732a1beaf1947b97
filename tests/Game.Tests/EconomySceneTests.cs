using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaTix.Ads;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using GameServer;
using TorneVik.Client.Services;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The in-game economy as the player reaches it after start-up, on the first region's map, against the
    /// game-server stand-in and the billing and ad stand-ins; taps go through the input script.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class EconomySceneTests : IDisposable
    {
        private readonly Server _server;
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "economy-" + Guid.NewGuid().ToString("N"));

        /// <summary>A new player on a new server: no device data kept from another test.</summary>
        public EconomySceneTests()
        {
            GameLaunch.New();
            // The game's event hub lives as long as the process, as a game starts once a process: each test's
            // game starts without the listeners of the one before.
            typeof(Events).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(Events), true));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
            EngineHost.PaceRealTime = true;
            _server = Server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
        }

        public void Dispose()
        {
            // The services keep the guest user where the first test that ran put the device's data: signed out,
            // the next game starts a new one on its own server.
            if (TorneVikServices.IsInitialized && UserService.Instance.IsLoggedIn)
            {
                UserService.Instance.Logout();
            }
            GameLaunch.End();
            EngineHost.Quit();
            EngineHost.PaceRealTime = false;
            _server.Stop();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            Directory.Delete(_dataDir, true);
        }

        /// <summary>Start-up to the first region's map, with the store's listings loaded.</summary>
        private static void StartMap()
        {
            bool startupComplete = false, storeLoaded = false;
            Player.Boot();
            Assert.True(EngineHost.RunUntil(() => Events.Instance != null, 10));
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);
            Events.Instance.AddListener<StoreDataUpdatedEvent>(e => storeLoaded = true);
            Assert.True(EngineHost.RunUntil(() => startupComplete, 6000));

            SingletonGameObject<StartupManager>.Instance.OnPlayButton();
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<MapController>.Exists && storeLoaded, 1200));
            EngineHost.Run(30);
        }

        /// <summary>A tap on the object at the path, as the input script gives it, and a few frames for its answer.</summary>
        private static void Tap(string path, int frames = 30)
        {
            GameLaunch.Tap(path, frames);
        }

        /// <summary>A tap on the object at the path under the popup.</summary>
        private static void Tap(Component popup, string path, int frames = 30)
        {
            string full = path;
            for (Transform t = popup.transform; t != null; t = t.parent)
            {
                full = t.name + "/" + full;
            }
            Tap(full, frames);
        }

        private static T Popup<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(p => p.gameObject.activeInHierarchy);
        }

        private static string Text(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<Text>().text;
        }

        private static string HudText(string panel)
        {
            return GameObject.Find("Map/MapHUD/" + panel + "/Amount").GetComponent<Text>().text;
        }

        private int ServerGems => _server.State.Inventory["Gem"];

        private readonly List<IncentivizedAdEvent.Type> _adEvents = new List<IncentivizedAdEvent.Type>();

        private void RecordAdEvents()
        {
            Events.Instance.AddListener<IncentivizedAdEvent>(e => _adEvents.Add(e.EventType));
        }

        /// <summary>The server's clock moved on, as the game's clock learns it from the server's replies.</summary>
        private void MoveServerClock(TimeSpan ahead)
        {
            _server.State.ClockOffset = ahead;
            SingletonGameObject<PlayerClockManager>.Instance.UpdateTimestamp(new DateTimeOffset(_server.State.Now).ToUnixTimeMilliseconds());
        }

        private int Calls(string call)
        {
            lock (_server.State)
            {
                return _server.State.Log.Count(line => line == call);
            }
        }

        [Fact]
        public void TheStoreListsPricedBundlesAndAMoneyPurchaseFailsAsUnpaid()
        {
            StartMap();

            Tap("Map/MapHUD/StoreButton");
            var store = Popup<StorePopupController>();
            Assert.NotNull(store);
            Assert.Equal("100 Gem", Text(store, "Items/StoreItem 0/Title"));
            Assert.Equal("$0.99", Text(store, "Items/StoreItem 0/BuyButton/Price"));

            Tap(store, "Items/StoreItem 0/BuyButton", 120);
            // The billing stand-in declines: the store shows the failure, and no gems come.
            Assert.NotNull(Popup<ErrorPopupController>());
            Assert.Equal(50, ServerGems);
            Assert.Equal("50", HudText("Gems"));
            Assert.DoesNotContain("POST store/purchase", _server.State.Log);
        }

        [Fact]
        public void AGemPurchaseInTheStoreChangesTheGemsAndItemsOnTheServerAndOnScreen()
        {
            StartMap();
            Assert.Equal("50", HudText("Gems"));

            Tap("Map/MapHUD/ItemStoreButton");
            var store = Popup<StorePopupController>();
            Assert.Equal("3 SingleBreaker", Text(store, "Items/StoreItem 0/Title"));
            Assert.Equal("30 Gem", Text(store, "Items/StoreItem 0/BuyButton/Price"));

            Tap(store, "Items/StoreItem 0/BuyButton");
            Assert.True(EngineHost.RunUntil(() => HudText("Gems") == "20", 600));
            Assert.Equal(20, ServerGems);
            Assert.Equal(3, _server.State.Inventory["SingleBreaker"]);
            Assert.Equal(3, SingletonGameObject<GameManager>.Instance.InventoryManager.GetCommodityItemQuantity("SingleBreaker"));
        }

        [Fact]
        public void AGemPurchaseShortOfGemsOpensTheStoreOnItsGemPacksAndBuysNothing()
        {
            StartMap();
            _server.State.Inventory["Gem"] = 10;
            RequestManager.UpdateInventory();
            Assert.True(EngineHost.RunUntil(() => HudText("Gems") == "10", 600));

            Tap("Map/MapHUD/ItemStoreButton");
            Tap(Popup<StorePopupController>(), "Items/StoreItem 0/BuyButton");

            // The store shows the gem packs bought with money instead; nothing is asked of the server.
            var store = Popup<StorePopupController>();
            Assert.Equal("100 Gem", Text(store, "Items/StoreItem 0/Title"));
            Assert.Equal("$0.99", Text(store, "Items/StoreItem 0/BuyButton/Price"));
            Assert.Null(Popup<NotEnoughResourcesPopupController>());
            Assert.Equal(10, ServerGems);
            Assert.False(_server.State.Inventory.ContainsKey("SingleBreaker"));
            Assert.DoesNotContain("POST store/internal/purchase", _server.State.Log);
        }

        [Fact]
        public void TheFreeDailySpinGrantsAPrizeAndThePaidOneShortOfFundsOpensTheStore()
        {
            var prizes = new List<BundleInfo>();
            StartMap();
            Events.Instance.AddListener<DailySpinRewardedEvent>(e => prizes.Add(e.AppliedBundle));
            // The map offers the day's free spin when it opens.
            Assert.True(EngineHost.RunUntil(() => Popup<DailyLoginPopupController>() != null, 600));
            var popup = Popup<DailyLoginPopupController>();
            Assert.Contains("Next spin: FREE_SPIN", Text(popup, "Body"));

            Tap(popup, "SpinButton", 120);
            BundleInfo prize = Assert.Single(prizes);
            Assert.True(prize.RewardMap.Count > 0 || prize.GrantsUnlimitedLivesMillis > 0);
            Assert.StartsWith("Rewarded:", Text(popup, "Body"));
            Assert.Contains("Next spin: PAID_SPIN_1", Text(popup, "Body"));
            Assert.StartsWith("5", Text(popup, "SpinButton/Cost"));
            Assert.Equal(DailySpinType.PAID_SPIN_1, SingletonGameObject<GameManager>.Instance.DailySpinManager.GetNextAvailableDailySpinType());

            // With too little hard currency (as the server and the game hold it) the paid spin opens the store,
            // and nothing is spun.
            TransactionRoutes.Items(_server.State)["HARD_CURRENCY"] = 4;
            GameStoreData.Instance.SetItemBalance("HARD_CURRENCY", 4);
            Tap(popup, "SpinButton");
            Assert.NotNull(Popup<StorePopupController>());
            Assert.Single(prizes);
        }


        [Fact]
        public void ALifeTakenAtALevelStartComesBackOneRefillIntervalLater()
        {
            StartMap();
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            PlayerClockManager clock = SingletonGameObject<PlayerClockManager>.Instance;
            Assert.Equal(5, player.CurrentLives);

            player.ConsumeLife(1, 1);
            Assert.Equal(4, player.CurrentLives);
            Assert.True(EngineHost.RunUntil(() => player.PlayerLives.NextLifeTimeMillis > 0, 600));
            Assert.Equal(4, player.CurrentLives);
            TimeSpan untilNextLife = PlayerClockManager.DateTimeFromMillisFromEpoch(player.PlayerLives.NextLifeTimeMillis) - clock.CurrentServerTime;
            Assert.InRange(untilNextLife.TotalMinutes, 29, 30);

            // A minute short of it the game waits, and asks the server nothing.
            int livesCalls = Calls("GET game/player/lives");
            MoveServerClock(untilNextLife - TimeSpan.FromMinutes(1));
            EngineHost.Run(60);
            Assert.Equal(4, player.CurrentLives);
            Assert.Equal(livesCalls, Calls("GET game/player/lives"));

            // Once it is due the game fetches its lives, and the server has brought the fifth back.
            MoveServerClock(untilNextLife + TimeSpan.FromSeconds(1));
            Assert.True(EngineHost.RunUntil(() => player.CurrentLives == 5, 600));
            Assert.True(player.HasMaxLives);
            Assert.Equal(livesCalls + 1, Calls("GET game/player/lives"));
        }

        [Fact]
        public void ALevelPlayedFromTheMapSpendsALifeOnItsFirstMoveAndTheDaysFreeSpinWaitsForTheMap()
        {
            StartMap();
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            Tap("MapGeometry/Markers/LevelMarker_1", 60);
            Tap(Popup<PreLevelPopupController>(), "PlayButton");
            Assert.True(EngineHost.RunUntil(() => BoardManager.Exists
                && BoardManager.Instance.IsBoardInState<Matchable>(), 3000));
            Assert.Equal(5, player.CurrentLives);
            // The first level's tutorial shows its objectives first; the day's free spin, queued on the map, waits
            // for the map to run it: the board opens no daily login popup as the tutorial closes.
            Tap(Popup<TutorialPopupController>(), "ContinueButton");
            Assert.Null(Popup<DailyLoginPopupController>());
            Assert.Equal(1, SingletonGameObject<GameManager>.Instance.Commands.QueuedCommandsCount);

            // The board's first swap, as BoardTouchInput hands on the two taps: a piece of a possible move,
            // with the neighbour that matches it.
            BoardManager board = BoardManager.Instance;
            BoardBaseObject mover = MatchSolver.GetPossibleMoves(board.CurrentBoard)[0].Movers[0];
            foreach (var (row, col) in new[] { (0, 1), (0, -1), (1, 0), (-1, 0) })
            {
                if (board.CurrentSession.MovesMade > 0 || board.CurrentBoard.GetSlot(mover.Info.Row + row, mover.Info.Column + col) == null)
                {
                    continue;
                }
                foreach (Slot slot in new[] { board.CurrentBoard.GetSlot(mover.Info.Row, mover.Info.Column), board.CurrentBoard.GetSlot(mover.Info.Row + row, mover.Info.Column + col) })
                {
                    Events.Instance.Raise(new TouchEvent { TouchPoint = slot.CachedTransform.position, TouchState = TouchPhase.Began, TouchCount = 1 });
                    EngineHost.Step();
                    Events.Instance.Raise(new TouchEvent { TouchPoint = slot.CachedTransform.position, TouchState = TouchPhase.Ended, TouchCount = 1 });
                    EngineHost.Step();
                }
                EngineHost.RunUntil(() => board.IsBoardInState<Matchable>(), 600);
            }
            Assert.True(EngineHost.RunUntil(() => Convert.ToInt32(TransactionRoutes.Lives(_server.State)["CurrentNumLives"]) == 4, 600));
            Assert.Equal(4, player.CurrentLives);
            Assert.Equal(1, Calls("POST game/player/level/start"));

            // Back on the map (as the level's end loads it, RewardsModule), the map runs the queue: the free spin
            // opens there.
            SingletonGameObject<GameSceneManager>.Instance.LoadCurrentMapScene(true);
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<MapController>.Exists && Popup<DailyLoginPopupController>() != null, 1200));
        }

        [Fact]
        public void WithNoLifeLeftALevelsPlayButtonOffersTheRefillPopupAndGemsBuyTheLivesBack()
        {
            StartMap();
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            for (int i = 0; i < 5; i++)
            {
                player.ConsumeLife(1, 1);
            }
            Assert.True(EngineHost.RunUntil(() => Convert.ToInt32(TransactionRoutes.Lives(_server.State)["CurrentNumLives"]) == 0, 600));
            Dictionary<string, int> items = TransactionRoutes.Items(_server.State);
            int hardCurrency = items["HARD_CURRENCY"];

            Tap("MapGeometry/Markers/LevelMarker_1", 60);
            Tap(Popup<PreLevelPopupController>(), "PlayButton");
            var refill = Popup<LifeRefillPopupController>();
            Assert.NotNull(refill);
            Assert.Equal("10", Text(refill, "BuyButton/Price"));
            // The time until the next life counts down.
            Assert.NotEmpty(Text(refill, "Countdown/Timer"));
            Assert.True(refill.transform.Find("AskButton").gameObject.activeInHierarchy);

            Tap(refill, "BuyButton");
            Assert.True(EngineHost.RunUntil(() => player.CurrentLives == 5, 600));
            Assert.Equal(hardCurrency - 10, items["HARD_CURRENCY"]);
            EngineHost.Run(60);
            Assert.Null(Popup<LifeRefillPopupController>());
        }

        [Fact]
        public void ARewardedVideoFindsNoAdSoTheGameShowsItsFailureAndGrantsNothing()
        {
            StartMap();
            RecordAdEvents();
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            int lives = player.CurrentLives;

            // What a rewarded video's watch button does, here for lives.
            SingletonGameObject<GameManager>.Instance.AdsManager.ShowRewardedVideo(RewardedVideoPlacement.Lives);
            Assert.True(EngineHost.RunUntil(() => _adEvents.Contains(IncentivizedAdEvent.Type.IncentivizedShowFailed), 600));
            EngineHost.Run(30);

            var popup = Popup<PendingIncentivizedAdPopupController>();
            Assert.Equal(I2.Loc.ScriptLocalization.Get("Ads_Video_Failed"), Text(popup, "Text"));
            Assert.True(popup.transform.Find("CloseButton").gameObject.activeSelf);
            Assert.Equal(1, Calls("POST game/ad/init"));
            Assert.DoesNotContain(IncentivizedAdEvent.Type.IncentivizedVerified, _adEvents);
            Assert.Equal(lives, player.CurrentLives);
            Assert.Equal(50, ServerGems);
        }
    }
}
