using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using EvtaTix.Match.Core;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;
using static Game.Tests.GameLaunch;

namespace Game.Tests
{
    /// <summary>
    /// The map and meta game (001) as the player starts them: the start-up, the play button, the first
    /// region's map scene, against the game-server stand-in.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class MapTests : IDisposable
    {
        private readonly Server _server;
        private readonly HttpClient _http = new HttpClient();

        public MapTests()
        {
            GameLaunch.NewInstall();
            EngineHost.Reset();
            EngineHost.PaceRealTime = true;
            _server = Server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
        }

        private void Post(string path, string json)
        {
            _http.PostAsync(_server.Url + path, new StringContent(json, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            GameLaunch.End();
            EngineHost.Quit();
            EngineHost.PaceRealTime = false;
            _server.Stop();
        }

        /// <summary>The player won these levels before this run, as the server keeps them.</summary>
        private void LevelsWon(params int[] levelIds)
        {
            foreach (int levelId in levelIds)
            {
                string report = "{\"Item1\":\"" + levelId + "\",\"Item2\":1000,\"Item3\":1,\"Item4\":false,\"Item5\":false,\"Item6\":\"\"}";
                Post("/game/player/level", report);
            }
        }

        private string ServerQuestState(string questId)
        {
            string quests = _http.GetStringAsync(_server.Url + "/game/player/quests").Result;
            var states = Newtonsoft.Json.JsonConvert.DeserializeAnonymousType(quests, new[] { new { id = "", state = "" } });
            return states.Where(q => q.id == questId).Select(q => q.state).FirstOrDefault();
        }

        /// <summary>
        /// Start-up to the map: the start-up completes, the play button loads the region's map. The levels given
        /// are won as soon as the new install's user is made (a new user starts with no progress), and the day's spin had.
        /// </summary>
        private void StartMap(params int[] levelsWon)
        {
            bool startupComplete = false;
            Player.Boot();
            Assert.True(EngineHost.RunUntil(() => Events.Instance != null && _server.State.User != null, 600));
            LevelsWon(levelsWon);
            // The player has had today's free spin: no daily login popup waits over the map.
            Post("/game/player/dailySpin", "{\"Item1\":\"FREE_SPIN\"}");
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);
            Assert.True(EngineHost.RunUntil(() => startupComplete, 6000));

            SingletonGameObject<StartupManager>.Instance.OnPlayButton();
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<MapController>.Exists
                && SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById.Count == 5, 600));
            EngineHost.Run(5);
        }

        private static MapMarker.State MarkerState(int markerId)
        {
            return SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(markerId).CurrentState;
        }

        [Fact]
        public void TheMarkersShowThePlayersProgress()
        {
            StartMap(1);

            Assert.Equal(MapMarker.State.Completed, MarkerState(1));
            Assert.Equal(MapMarker.State.Enabled, MarkerState(2));
            Assert.Equal(MapMarker.State.Disabled, MarkerState(3));
            // The buildable waits on the third level, the exit on the buildable.
            Assert.Equal(MapMarker.State.Disabled, MarkerState(4));
            Assert.Equal(MapMarker.State.Disabled, MarkerState(5));
            // The map opens on the marker the player goes to next.
            Assert.Equal(2, SingletonGameObject<MapController>.Instance.GetHighestUnlockedMarkerId());
        }

        [Fact]
        public void TheSecondLevelWonFromItsMarkerSendsTheCharacterOnToTheNextMarker()
        {
            StartMap(1);
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            Tap("MapGeometry/Markers/LevelMarker_2");
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<PreLevelPopupController>(), 300));
            Tap("PlayButton");
            Assert.True(EngineHost.RunUntil(() => BoardManager.Exists && BoardManager.Instance.IsBoardInState<Matchable>(), 1800));
            BoardManager board = BoardManager.Instance;
            Assert.Equal(2, board.CurrentSession.LevelId);

            AIPlayer ai = AIPlayer.Create(board.CurrentSession);
            while (board.IsBoardInState<Matchable>())
            {
                BoardGameTests.Move(board, ai);
            }
            Assert.True(board.IsBoardInState<Success>());
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<PostLevelWinPopupController>(), 3000));
            bool markerAnimationComplete = false;
            var reached = new List<int>();
            Events.Instance.AddListener<LevelMarkerAnimationCompleteEvent>(e => markerAnimationComplete = true);
            Events.Instance.AddListener<CharacterReachedMarker>(e => reached.Add(e.Marker.MarkerId));
            Tap("CloseButton");

            // On the map the level's energy flies from its marker to the meter; once the bar has filled, the character
            // runs on to the next marker, whose level's popup opens.
            Assert.True(EngineHost.RunUntil(() => reached.Contains(3) && ui.IsPopupActive<PreLevelPopupController>(), 3600));
            Assert.True(markerAnimationComplete);
            Assert.Equal(MapMarker.State.Completed, MarkerState(2));
            Assert.Equal(MapMarker.State.Enabled, MarkerState(3));
        }

        [Fact]
        public void TheBuildablesSequenceRunsItsItemsInOrderAndItsCinematicToTheEnd()
        {
            StartMap(1, 2, 3);
            var started = new List<string>();
            bool cinematicEnded = false, sequenceEnded = false;
            Events.Instance.AddListener<SequenceEvent>(e =>
            {
                if (e.Event == SequenceEvent.EventType.SEQUENCE_ITEM_START) started.Add(e.SequenceItem.GetType().Name);
                if (e.Event == SequenceEvent.EventType.SEQUENCE_END) sequenceEnded = true;
            });
            Events.Instance.AddListener<BuildableCinematicEndedEvent>(e => cinematicEnded = true);

            // What a bought buildable's marker asks for: its cinematic, which the map's sequence plays.
            Events.Instance.Raise(new PlayBuildableCinematic { mapMarkerId = 4 });
            Assert.True(EngineHost.RunUntil(() => cinematicEnded && sequenceEnded, 1200));

            // The first step plays the cinematic and lets it go on; the step's last item stops as it enables, so the
            // second step starts before that item's own start is told.
            Assert.Equal(new[] { "PlayCinematic", "WaitForCinematicComplete", "ContinueCinematic" }, started);
            Assert.False(SingletonGameObject<SequenceManager>.Instance.IsSequenceRunning);
        }

        [Fact]
        public void ABuildableBoughtFromItsPopupPlaysItsCinematicAndCompletesItsQuest()
        {
            StartMap(1, 2, 3);
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            int softCurrency = EvtaTix.Store.GameStoreData.Instance.GetItemBalance("SOFT_CURRENCY");
            bool cinematicEnded = false;
            Events.Instance.AddListener<BuildableCinematicEndedEvent>(e => cinematicEnded = true);

            Tap("MapGeometry/Markers/BuildableMarker_4");
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<UIManager>.Instance.IsPopupActive<BuildablePopupController>(), 120));
            Tap("BuildButton");
            Assert.True(EngineHost.RunUntil(() => cinematicEnded && ServerQuestState("R1_QUEST_BUILDABLE") != null, 1200));

            Assert.True(player.DoesPlayerOwnBuildable("R1_BUILDABLE_1"));
            Assert.Equal(softCurrency - 300, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("SOFT_CURRENCY"));
            Assert.Equal("COMPLETED", ServerQuestState("R1_QUEST_BUILDABLE"));
            Assert.Equal(MapMarker.State.Completed, MarkerState(4));
            // The levels' quest was already met by the three levels won; the exit opens behind the buildable.
            Assert.True(player.HasCompletedQuest("R1_QUEST_LEVELS"));
            Assert.Equal(MapMarker.State.Enabled, MarkerState(5));
        }

        [Fact]
        public void TheFirstLevelsTutorialShowsOnItsBoardOnceAndIsRecorded()
        {
            StartMap();
            var started = new List<int>();
            Events.Instance.AddListener<TutorialStartedEvt>(e => started.Add(e.startedTutorial.TutorialId));

            Tap("MapGeometry/Markers/LevelMarker_1");
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<UIManager>.Instance.IsPopupActive<PreLevelPopupController>(), 120));
            Tap("PlayButton");
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<UIManager>.Instance.IsPopupActive<TutorialPopupController>(), 1200));
            Tap("ContinueButton");
            Assert.True(EngineHost.RunUntil(() => !SingletonGameObject<UIManager>.Instance.IsPopupActive<TutorialPopupController>(), 120));
            // Other tutorials (the map's first stage) may be recorded first: the wait is for the level's.
            Assert.True(EngineHost.RunUntil(() => _server.State.Progress.TryGetValue("map.tutorials", out object tutorials)
                && ((List<string>)tutorials).Contains("1"), 300));

            // The level's tutorials done, the level's id is kept as finished: its board shows them no more.
            Assert.Equal(new[] { 101 }, started);
            Assert.Contains("1", (List<string>)_server.State.Progress["map.tutorials"]);
            Assert.Null(GameManager.Instance.TutorialManager.CurrentTutorial);
        }

        [Fact]
        public void TheRunnerSelectFromTheCampsiteKeepsTheOutfitChosen()
        {
            // The campsite opens once the first region's last level is won.
            StartMap(3);
            CharacterManager characters = SingletonGameObject<CharacterManager>.Instance;
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            Assert.Equal("SCARLETT_FOX", characters.GetCurrentOutfit());

            Tap("Map/RunnerSelectButton");
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<RunnerSelectMapPopupController>()
                && !ui.GetActivePopup<RunnerSelectMapPopupController>().Loading, 300));
            Tap("NormalBacking/Portrait");
            Tap("DetailBacking/DetailsButton");
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("OutfitGrid") != null && GameObject.Find("OutfitGrid").transform.childCount == 2, 300));
            // The outfit worn shows as selected; the other one's select button is the one to tap.
            Tap("SelectButton");
            Tap("DoneButton");
            Assert.True(EngineHost.RunUntil(() => !ui.IsPopupActive<RunnerSelectMapPopupController>(), 300));

            Assert.Equal("SCARLETT_FOX_OUTFIT_1", characters.GetCurrentOutfit());
            Assert.Equal("SCARLETT_FOX", characters.GetSelectedCharacter());
        }

        [Fact]
        public void TheExitMarkerDownloadsTheNextRegionsMapAndOpensIt()
        {
            StartMap(1, 2, 3);
            bool bought = false;
            SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyBuildableBundleWithSoftCurrency("R1_BUILDABLE_1", 1, 4, () => bought = true);
            Assert.True(EngineHost.RunUntil(() => bought && MarkerState(5) == MapMarker.State.Enabled, 600));
            bool downloadShown = false;
            Events.Instance.AddListener<PopupEvent>(e => downloadShown |= e.PopupController is BundleDownloadPopupController);

            Tap("MapGeometry/Markers/ExitMarker_5");
            Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "Map_R2_Arctic"
                && SingletonGameObject<MapController>.Exists && SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById.Count == 2, 1200));
            EngineHost.Run(5);

            Assert.True(downloadShown);
            Assert.Equal(2, SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
            Assert.True(SingletonGameObject<GameSceneManager>.Instance.IsDownloadableSceneCached("Map_R2_Arctic"));
            Assert.Equal(MapMarker.State.Enabled, MarkerState(1));
        }

        [Fact]
        public void ADownloadedBundleIsWrittenToTheCacheAndReadBackFromIt()
        {
            StartMap();
            GameCaching caching = SingletonGameObject<GameManager>.Instance.Caching;
            const string url = "map_r2_arctic";
            caching.RemoveFromCache(url);
            AssetBundle loaded = null;

            caching.LoadLatestAssetBundle(url, bundle => loaded = bundle, () => Assert.Fail("download failed"));
            Assert.True(EngineHost.RunUntil(() => loaded != null, 600));
            Assert.Equal("Map_R2_Arctic\n", loaded.LoadAsset<TextAsset>("scene").text);
            string cacheFolder = Path.Combine(Application.persistentDataPath, "GameCaching");
            Assert.NotEmpty(Directory.GetFiles(cacheFolder, "*", SearchOption.AllDirectories));

            loaded.Unload(false);
            loaded = null;
            int bundleRequests = _server.State.Log.Count(line => line.StartsWith("GET assets/") && !line.EndsWith(".manifest") && line.Contains(url));
            caching.LoadLatestAssetBundle(url, bundle => loaded = bundle, () => Assert.Fail("cache read failed"));
            Assert.True(EngineHost.RunUntil(() => loaded != null, 600));

            // The second load comes from the cache: the server is not asked for the bundle again.
            Assert.Equal(bundleRequests, _server.State.Log.Count(line => line.StartsWith("GET assets/") && !line.EndsWith(".manifest") && line.Contains(url)));
            Assert.Equal("Map_R2_Arctic\n", loaded.LoadAsset<TextAsset>("scene").text);
        }

        [Fact]
        public void ABundleTheDownloadManagerLoadedIntoMemoryIsHandedOutAgainWithoutLoadingItAgain()
        {
            StartMap();
            DownloadManager downloads = SingletonGameObject<DownloadManager>.Instance;
            string url = GameSceneManager.GetMapSceneAssetBundleUrl("Map_R2_Arctic");
            AssetBundle first = null, second = null;

            downloads.LoadBundleIntoMemory(url, bundle => first = bundle, () => Assert.Fail("load failed"));
            Assert.True(EngineHost.RunUntil(() => first != null, 600));
            downloads.LoadBundleIntoMemory(url, bundle => second = bundle, () => Assert.Fail("second load failed"));
            Assert.True(EngineHost.RunUntil(() => second != null, 60));

            Assert.Same(first, second);
        }

        [Fact]
        public void ALevelQuestsJsonIsReadBackWithItsExpirationOrWithoutOne()
        {
            new GameObject("PlayerClockManager").AddComponent<PlayerClockManager>();
            foreach (DateTime expiration in new[] { DateTime.MinValue, DateTime.UtcNow.AddDays(1) })
            {
                var quest = new RegionLevelQuestData("R1_LEVELS", 1, "", "title", "description", expiration, 1, "icon", 0);
                quest.LevelMarkerIds.Add(4);
                var json = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, RegionQuestData.JsonSchema>>(quest.ToJson());

                var read = (RegionLevelQuestData)RegionQuestData.Parse("R1_LEVELS", json["R1_LEVELS"]);

                Assert.Equal(new[] { 4 }, read.LevelMarkerIds);
                Assert.Equal(quest.ExpirationTime, read.ExpirationTime);
            }
        }
    }
}
