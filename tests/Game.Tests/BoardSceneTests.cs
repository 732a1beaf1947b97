using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;
using static Game.Tests.GameLaunch;

namespace Game.Tests
{
    /// <summary>
    /// Level play (001) through BoardManager as the board scene joins it: the level-testing scene of the
    /// player's --level option, with the level written here.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class BoardSceneTests : System.IDisposable
    {
        private static readonly Dictionary<char, BoardPieceColor> Colors = new Dictionary<char, BoardPieceColor>
        {
            { 'B', BoardPieceColor.Blue }, { 'R', BoardPieceColor.Red }, { 'Y', BoardPieceColor.Yellow },
            { 'O', BoardPieceColor.Orange }, { 'G', BoardPieceColor.Green }, { 'P', BoardPieceColor.Purple },
        };

        /// <summary>A one-board level from its rows, top row first, every piece's colour given; spawners on top.</summary>
        private static LevelProfile Level(int moves, Dictionary<string, int> objectives, params string[] rows)
        {
            int rowCount = rows.Length, columnCount = rows[0].Length;
            var board = new BoardProfile(rowCount, columnCount);
            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < columnCount; col++)
                {
                    board.Slots[row, col] = new SlotInfo(row, col, Gravity.Down, false);
                    board.BoardPieces[row, col] = new BoardPieceInfo(row, col, 1, BoardPieceType.Gem, Colors[rows[rowCount - 1 - row][col]]);
                }
            }
            for (int col = 0; col < columnCount; col++)
            {
                board.Spawners[rowCount - 1, col] = new SpawnerInfo(rowCount - 1, col, false, null, null);
            }
            foreach (var objective in objectives)
            {
                board.BoardObjectives.Objectives[objective.Key] = objective.Value;
            }

            var variation = new SingleLevelProfile { LevelID = 1, DifficultyID = 1, Moves = moves, GameType = GameMode.Generic };
            variation.LevelBoards.Add(board);
            var level = new LevelProfile();
            level.AllLevelVariations.Add(variation);
            level.AllowedBoosters.Add(BoosterType.ROW_BREAKER);
            return level;
        }

        private static readonly Dictionary<string, int> ManyBlues = new Dictionary<string, int> { { "BLUE_PIECE", 99 } };

        /// <summary>
        /// The player starts each level test as a fresh program: the game's event bus holds none of the
        /// listeners that the objects of the tests before left on it.
        /// </summary>
        public BoardSceneTests()
        {
            var listeners = (System.Collections.IDictionary)typeof(Events)
                .GetField("_delegates", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Events.Instance);
            listeners.Clear();
        }

        /// <summary>The level editor leaves the board through QuitBoard, which ends its states and their listeners.</summary>
        public void Dispose()
        {
            if (BoardManager.Exists)
            {
                BoardManager.Instance.QuitBoard();
            }
            // The level editor's flag outlives its scene; the tests after these play as the game.
            EvtaTix.LevelEditor.LevelEditorManager.IsEditMode = false;
        }

        private static BoardManager StartBoard(LevelProfile level, int aiRuns = 0, params BoosterType[] preLevelBoosters)
        {
            if (BoardManager.Exists)
            {
                BoardManager.Instance.QuitBoard();
            }
            // One file a test run: runs side by side on one machine each play their own level.
            string file = Path.Combine(Path.GetTempPath(), "BoardSceneTests-" + System.Environment.ProcessId + ".bytes");
            File.WriteAllText(file, LevelDataParser.GetLevelString(level));
            Player.LevelFile = file;
            Scenes.LevelTestRuns = aiRuns;
            // The level editor's play loads the board scene on its own (no game manager), as the player's --level does.
            Player.Boot("BoardScene");
            // The boosters the editor applies before its play (its toggles fill this list).
            EvtaTix.LevelEditor.LevelEditorManager.Instance.AppliedPreLevelBooster.AddRange(preLevelBoosters);
            // The AI moves as soon as the board is matchable; a player finds it waiting there.
            Assert.True(EngineHost.RunUntil(() => BoardManager.Exists && (aiRuns > 0 ? BoardManager.Instance.CurrentSession != null : BoardManager.Instance.IsBoardInState<Matchable>()), 3000));
            return BoardManager.Instance;
        }

        /// <summary>A tap on a slot, as BoardTouchInput hands it on.</summary>
        internal static void Tap(BoardManager board, int row, int col)
        {
            Vector3 point = board.CurrentBoard.GetSlot(row, col).CachedTransform.position;
            Events.Instance.Raise(new TouchEvent { TouchPoint = point, TouchState = TouchPhase.Began, TouchCount = 1 });
            EngineHost.Step();
            Events.Instance.Raise(new TouchEvent { TouchPoint = point, TouchState = TouchPhase.Ended, TouchCount = 1 });
            EngineHost.Step();
        }

        private static void Swap(BoardManager board, int row1, int col1, int row2, int col2)
        {
            Tap(board, row1, col1);
            Tap(board, row2, col2);
        }

        /// <summary>
        /// Whether each piece was cleared by the board's first matches: read as the board enters Matching,
        /// which has matched them, before the refill hands their pooled objects on to new pieces.
        /// </summary>
        internal static List<bool> ClearedByTheFirstMatches(IEnumerable<BoardBaseObject> pieces)
        {
            var cleared = new List<bool>();
            Events.Instance.AddListener<BoardStateEvent>(e =>
            {
                if (e.Event == BoardStateEvent.StateEvent.STATE_CHANGED && e.CurrentStateType == typeof(Matching) && cleared.Count == 0)
                {
                    foreach (BoardBaseObject piece in pieces)
                    {
                        cleared.Add(piece.IsDestroyed);
                    }
                }
            });
            return cleared;
        }

        /// <summary>
        /// The piece that the board's first matches leave at a slot: read as the board leaves Matching, before the
        /// pieces falling in and spawned can set off a cascade through it.
        /// </summary>
        private static List<BoardPieceInfo> LeftByTheFirstMatches(BoardManager board, int row, int col)
        {
            var left = new List<BoardPieceInfo>();
            Events.Instance.AddListener<BoardStateEvent>(e =>
            {
                if (e.Event == BoardStateEvent.StateEvent.STATE_CHANGED && e.CurrentStateType == typeof(Unstable) && left.Count == 0)
                {
                    BoardPieceInfo info = board.CurrentBoard.GetPiece(row, col).Info;
                    left.Add(new BoardPieceInfo(row, col, 1, info.Type, info.Color));
                }
            });
            return left;
        }

        private static void Settle(BoardManager board)
        {
            EngineHost.Step();
            Assert.True(EngineHost.RunUntil(() => board.IsBoardInState<Matchable>() || board.IsBoardInState<Fail>() || board.IsBoardInState<Success>(), 3000));
        }

        [Fact]
        public void ASwapThatMatchesClearsThePiecesSpendsAMoveAndTheSpawnersRefillTheBoard()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"));
            var states = new List<System.Type>();
            Events.Instance.AddListener<BoardStateEvent>(e => { if (e.Event == BoardStateEvent.StateEvent.STATE_CHANGED) states.Add(e.CurrentStateType); });
            BoardBaseObject[] bottom = { board.CurrentBoard.GetPiece(1, 0), board.CurrentBoard.GetPiece(0, 1), board.CurrentBoard.GetPiece(1, 2) };
            List<bool> cleared = ClearedByTheFirstMatches(bottom);

            // The blue of row 0 goes up between the blues of row 1: B B B.
            Swap(board, 0, 1, 1, 1);
            Settle(board);

            Assert.Equal(new[] { true, true, true }, cleared);
            Assert.Equal(9, board.CurrentSession.Moves);
            Assert.True(board.CurrentSession.TotalTargets["BLUE_PIECE"] <= 96);
            Assert.True(board.CurrentSession.Score > 0);
            for (int row = 0; row < 5; row++)
            {
                for (int col = 0; col < 5; col++)
                {
                    Assert.NotNull(board.CurrentBoard.GetPiece(row, col));
                }
            }
            // The board's states, driven by the StateKit machine: the swap, its matches, the cascade, back to play.
            Assert.Equal(new[] { typeof(Swapping), typeof(Matching), typeof(Unstable) }, states.GetRange(0, 3));
            Assert.Equal(typeof(Matchable), states[states.Count - 1]);
        }

        [Fact]
        public void ASwapThatMatchesNothingIsUndoneAndCostsNoMove()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"));
            BoardBaseObject red = board.CurrentBoard.GetPiece(0, 0), orange = board.CurrentBoard.GetPiece(0, 1);

            Swap(board, 0, 0, 0, 1);
            Settle(board);

            Assert.Same(red, board.CurrentBoard.GetPiece(0, 0));
            Assert.Same(orange, board.CurrentBoard.GetPiece(0, 1));
            Assert.Equal(10, board.CurrentSession.Moves);
        }

        [Fact]
        public void FourInARowLeaveTheirBonusPieceWhereThePieceWasSwappedIn()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BBYBO",
                "ROBYG"));

            // The blue of row 0 goes up into row 1's gap: B B B B.
            Swap(board, 1, 2, 0, 2);
            Settle(board);

            BoardBaseObject bonus = board.CurrentBoard.GetPiece(1, 2);
            Assert.Equal(BoardPieceType.HMatchFour, bonus.Info.Type);
            Assert.Equal(BoardPieceColor.Blue, bonus.Info.Color);
        }

        [Fact]
        public void FiveInARowLeaveARainbowPieceAndRunsMeetingAtTheirEndsAnLPiece()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "RYBOP",
                "BBRBB"));

            List<BoardPieceInfo> left = LeftByTheFirstMatches(board, 0, 2);

            // The blue of row 1 goes down into row 0's gap: B B B B B.
            Swap(board, 1, 2, 0, 2);
            Settle(board);

            Assert.Equal(BoardPieceType.MatchFive, left[0].Type);

            board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OBYPO",
                "PBGOR",
                "RYBBP",
                "YBROY"));

            left = LeftByTheFirstMatches(board, 1, 1);

            // The blue of row 0 goes up to the corner of a column of blues and a row of blues.
            Swap(board, 0, 1, 1, 1);
            Settle(board);

            Assert.Equal(BoardPieceType.MatchL, left[0].Type);
            Assert.Equal(BoardPieceColor.Blue, left[0].Color);
        }

        [Fact]
        public void PiecesFallingIntoAMatchClearItInTheSameMove()
        {
            BoardManager board = StartBoard(Level(10, new Dictionary<string, int> { { "GREEN_PIECE", 99 } },
                "PORYG",
                "OYPOR",
                "RGGOP",
                "BBYGP",
                "YOBRO"));

            // B B B in row 1; the greens of row 2 fall beside row 1's green: G G G.
            Swap(board, 0, 2, 1, 2);
            Settle(board);

            Assert.True(board.CurrentSession.TotalTargets["GREEN_PIECE"] <= 96);
            Assert.Equal(9, board.CurrentSession.Moves);
        }

        [Fact]
        public void RunningOutOfMovesFailsTheLevelAndMeetingItsObjectivesWinsIt()
        {
            var results = new List<LevelStatEvent.EventType>();
            Events.Instance.AddListener<LevelStatEvent>(e => results.Add(e.Type));
            BoardManager board = StartBoard(Level(1, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"));
            results.Clear();

            Swap(board, 0, 1, 1, 1);
            Settle(board);
            // The failed board reports the loss on its next update.
            Assert.True(EngineHost.RunUntil(() => results.Count > 0, 5000));

            Assert.True(board.IsBoardInState<Fail>());
            Assert.Equal(new[] { LevelStatEvent.EventType.Lose }, results);

            // Objectives met on the last move win the level.
            board = StartBoard(Level(1, new Dictionary<string, int> { { "BLUE_PIECE", 3 } },
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"));
            results.Clear();

            Swap(board, 0, 1, 1, 1);
            Assert.True(EngineHost.RunUntil(() => results.Count > 0, 5000));

            Assert.Equal(new[] { LevelStatEvent.EventType.Win }, results);
            Assert.True(board.CurrentSession.IsLevelSucceed);
        }

        [Fact]
        public void ARowBreakerPickedOnItsButtonClearsTheRowOfThePieceTapped()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"));
            BoardBaseObject[] row2 = new BoardBaseObject[5];
            for (int col = 0; col < 5; col++)
            {
                row2[col] = board.CurrentBoard.GetPiece(2, col);
            }
            List<bool> cleared = ClearedByTheFirstMatches(row2);

            // The HUD holds a button for each booster the level allows.
            BoosterButtonComponent button = System.Array.Find(Object.FindObjectsOfType<BoosterButtonComponent>(), b => b.BoosterButtonType == BoosterType.ROW_BREAKER);
            button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            EngineHost.Step();
            Assert.True(board.IsBoardInState<Boosting>());
            Tap(board, 2, 3);
            Settle(board);

            Assert.Equal(new[] { true, true, true, true, true }, cleared);
            // A booster is no move.
            Assert.Equal(10, board.CurrentSession.Moves);
        }

        [Fact]
        public void PreLevelBoostersPutARainbowPieceOnTheBoardAndAddMovesBeforeTheFirstSwap()
        {
            BoardManager board = StartBoard(Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY"), 0, BoosterType.MATCH5_RANDOM_REPLACEMENT, BoosterType.EXTRA_MOVE);

            int rainbows = 0;
            for (int row = 0; row < 5; row++)
            {
                for (int col = 0; col < 5; col++)
                {
                    BoardBaseObject piece = board.CurrentBoard.GetPiece(row, col);
                    rainbows += piece.Info.Type == BoardPieceType.MatchFive && piece.Info.Color == BoardPieceColor.Rainbow ? 1 : 0;
                }
            }
            Assert.Equal(1, rainbows);
            Assert.Equal(13, board.CurrentSession.Moves);
        }

        [Fact]
        public void APowerChargedByMatchedPiecesFiresFromItsButtonOnThePieceTappedAndCostsNoMove()
        {
            LevelProfile level = Level(10, ManyBlues,
                "GOPYG",
                "OGYPO",
                "PYGOR",
                "BYBRP",
                "RBPOY");
            level.AllLevelVariations[0].PiecesToChargePower = 3;
            BoardManager board = StartBoard(level);
            bool charged = false;
            Events.Instance.AddListener<PowerFullyChargedEvent>(e => charged = true);

            Swap(board, 0, 1, 1, 1);
            Settle(board);
            Assert.True(charged);

            // The first character's power: the single breaker, on the piece tapped.
            BoardBaseObject target = board.CurrentBoard.GetPiece(2, 3);
            List<bool> cleared = ClearedByTheFirstMatches(new[] { target });
            GameObject.Find("BoardHUD/AbilityButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            EngineHost.Step();
            Assert.True(board.IsBoardInState<Boosting>());
            Tap(board, 2, 3);
            Settle(board);

            Assert.Equal(new[] { true }, cleared);
            Assert.Equal(9, board.CurrentSession.Moves);
        }

        [Fact]
        public void TheAIPlaysALevelToItsEndAndTheTestManagerKeepsItsStatistics()
        {
            var results = new List<LevelStatEvent.EventType>();
            Events.Instance.AddListener<LevelStatEvent>(e => results.Add(e.Type));
            LevelProfile level = LevelProfile.GenerateRandomLevel(7);

            BoardManager board = StartBoard(level, aiRuns: 1);
            Assert.True(EngineHost.RunUntil(() => results.Contains(LevelStatEvent.EventType.Win) || results.Contains(LevelStatEvent.EventType.Lose), 60 * 600));

            Assert.True(board.CurrentSession.MovesMade > 0);
            Assert.True(LevelTestManager.Instance.ShowStats);
            Assert.False(LevelTestManager.Instance.ShouldUseAI);
        }
    }

    /// <summary>
    /// Level play as the game reaches it: the start-up, the map's first level marker, the pre-level popup's
    /// play button, and the board's end handed on to the server and the player's progress.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class BoardGameTests : System.IDisposable
    {
        private readonly GameServer.Server _server;

        public BoardGameTests()
        {
            GameLaunch.New();
            EngineHost.Reset();
            EngineHost.PaceRealTime = true;
            // A new install: nothing kept on the device.
            if (Directory.Exists(Application.persistentDataPath))
            {
                Directory.Delete(Application.persistentDataPath, true);
            }
            PlayerPrefs.DeleteAll();
            _server = GameServer.Server.Start();
            System.Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
        }

        public void Dispose()
        {
            GameLaunch.End();
            EngineHost.Quit();
            EngineHost.PaceRealTime = false;
            _server.Stop();
        }

        /// <summary>
        /// The start-up, the map's first level marker, the character's dialog, then the pre-level popup's play button.
        /// Once the start-up has signed the new player in, the player has had the day's free spin (no daily login
        /// popup waits over the map) and holds the items the test gives.
        /// </summary>
        private BoardManager StartFirstLevel(System.Action<Dictionary<string, int>> serverItems = null)
        {
            bool startupComplete = false;
            Player.Boot();
            Assert.True(EngineHost.RunUntil(() => Events.Instance != null, 10));
            Events.Instance.AddListener<StartupCompleteEvent>(e => startupComplete = true);
            Assert.True(EngineHost.RunUntil(() => _server.State.User != null, 600));
            using (var http = new System.Net.Http.HttpClient())
            {
                http.PostAsync(_server.Url + "/game/player/dailySpin", new System.Net.Http.StringContent("{\"Item1\":\"FREE_SPIN\"}", System.Text.Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
            }
            serverItems?.Invoke(GameServer.TransactionRoutes.Items(_server.State));
            Assert.True(EngineHost.RunUntil(() => startupComplete, 6000));
            SingletonGameObject<StartupManager>.Instance.OnPlayButton();
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<MapController>.Exists
                && SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById.Count == 5, 600));
            EngineHost.Run(5);
            Tap("MapGeometry/Markers/LevelMarker_1");
            EngineHost.Run(200);
            Tap("PlayButton");
            Assert.True(EngineHost.RunUntil(() => BoardManager.Exists && BoardManager.Instance.IsBoardInState<Matchable>(), 1200));
            // The first level's tutorial shows its objectives first: the player goes on past it.
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<UIManager>.Instance.IsPopupActive<TutorialPopupController>(), 600));
            Tap("ContinueButton");
            Assert.True(EngineHost.RunUntil(() => !SingletonGameObject<UIManager>.Instance.IsPopupActive<TutorialPopupController>()
                && BoardManager.Instance.IsBoardInState<Matchable>(), 600));
            return BoardManager.Instance;
        }

        /// <summary>The player's swap of the move the game's own AI picks, played until the board settles.</summary>
        internal static void Move(BoardManager board, AIPlayer ai)
        {
            BoardMoveData move = ai.GetNextMove();
            BoardBaseObject mover = move.Movers[0];
            BoardSceneTests.Tap(board, mover.Info.Row, mover.Info.Column);
            BoardSceneTests.Tap(board, mover.Info.Row + GravityUtils.OffsetRow(move.MoveSides[0]), mover.Info.Column + GravityUtils.OffsetCol(move.MoveSides[0]));
            EngineHost.Step();
            Assert.True(EngineHost.RunUntil(() => board.IsBoardInState<Matchable>() || board.IsBoardInState<Fail>() || board.IsBoardInState<Success>(), 3000));
        }

        /// <summary>The first level with one move left (the session's count set): the player's move spends it.</summary>
        private static void RunOutOfMoves(BoardManager board)
        {
            board.CurrentSession.Moves = 1;
            Move(board, AIPlayer.Create(board.CurrentSession));
            Assert.True(board.IsBoardInState<Fail>());
            Assert.True(EngineHost.RunUntil(() => SingletonGameObject<UIManager>.Instance.IsPopupActive<OutOfMovesPopupController>(), 600));
            EngineHost.Run(5);
        }

        [Fact]
        public void TheFirstLevelPlayedFromTheMapEndsAndItsResultReachesTheServerAndTheProgress()
        {
            BoardManager board = StartFirstLevel();
            var levelEvents = new List<LevelEvent.EventType>();
            Events.Instance.AddListener<LevelEvent>(e => levelEvents.Add(e.Type));
            bool reported = false;
            Events.Instance.AddListener<PlayerLevelScoreReportedEvent>(e => reported = true);
            Dictionary<string, int> items = GameServer.TransactionRoutes.Items(_server.State);
            int coins = items["SOFT_CURRENCY"];

            // The player makes the moves the game's own AI would pick, until the level ends.
            AIPlayer ai = AIPlayer.Create(board.CurrentSession);
            while (board.IsBoardInState<Matchable>())
            {
                Move(board, ai);
            }
            Assert.True(board.IsBoardInState<Success>());
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<PostLevelWinPopupController>(), 3000));
            Assert.Contains(LevelEvent.EventType.Success, levelEvents);
            Assert.True(SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(1, 1));
            // The win is reported to the transaction server with the first clear's reward (the game's economy:
            // LEVEL_REWARD_1_1, 50 coins), in the server's balances and the game's.
            Assert.True(EngineHost.RunUntil(() => reported, 600));
            Assert.Equal(coins + 50, items["SOFT_CURRENCY"]);
            Assert.Equal(coins + 50, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("SOFT_CURRENCY"));

            // The popup's close hands the level's end to the puzzle server, whose answer is the new progress.
            PuzzleProgressManager progress = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager;
            Tap("CloseButton");
            Assert.True(EngineHost.RunUntil(() => progress.IsInit() && progress.GetCurrentPuzzleIndex() == 1, 600));
            // Then the map: the level won is completed, the next one open, the puzzle data it reads loaded.
            Assert.True(EngineHost.RunUntil(() => !BoardManager.Exists && SingletonGameObject<MapController>.Exists
                && SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById.Count == 5, 1200));
            EngineHost.Run(5);
            // The win gave back the life its start took: the lives are as they were before the level.
            Assert.Equal(5, SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentLives);
            Assert.Equal(5, GameServer.TransactionRoutes.Lives(_server.State)["CurrentNumLives"]);
            Assert.Equal(MapMarker.State.Completed, SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(1).CurrentState);
            Assert.Equal(MapMarker.State.Enabled, SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(2).CurrentState);
            LocationDataManager locations = SingletonGameObject<GameManager>.Instance.LocationDataManager;
            Assert.Equal("Level2", locations.GetPuzzleId(locations.GetLocationId(progress.GetCurrentLocationIndex()), progress.GetCurrentPuzzleIndex()));
        }

        [Fact]
        public void ABoosterUsedOnTheBoardTakesOneOfThePlayersBoostersOnTheServer()
        {
            BoardManager board = StartFirstLevel(items => items["ROW_BREAKER"] = 2);
            Dictionary<string, int> items = GameServer.TransactionRoutes.Items(_server.State);
            Assert.Equal(2, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("ROW_BREAKER"));

            BoosterButtonComponent button = System.Array.Find(Object.FindObjectsOfType<BoosterButtonComponent>(), b => b.BoosterButtonType == BoosterType.ROW_BREAKER);
            button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            EngineHost.Step();
            Assert.True(board.IsBoardInState<Boosting>());
            BoardSceneTests.Tap(board, 2, 3);

            Assert.True(EngineHost.RunUntil(() => items["ROW_BREAKER"] == 1, 600));
            Assert.Equal(1, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("ROW_BREAKER"));
        }

        [Fact]
        public void ABoosterPackIsBoughtWithGemsAndItsBoosterUsedAndWithTooFewGemsTheStoreOpens()
        {
            BoardManager board = StartFirstLevel();
            Dictionary<string, int> items = GameServer.TransactionRoutes.Items(_server.State);
            int gems = items["HARD_CURRENCY"];
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            BoosterButtonComponent[] buttons = Object.FindObjectsOfType<BoosterButtonComponent>();
            UnityEngine.UI.Button rowBreaker = System.Array.Find(buttons, b => b.BoosterButtonType == BoosterType.ROW_BREAKER).GetComponent<UnityEngine.UI.Button>();

            // With none held the button offers the pack (the game's economy: three for 30 gems), bought on the server.
            rowBreaker.onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<BoosterPurchasePopupController>(), 60));
            Tap("BuyButton");
            Assert.True(EngineHost.RunUntil(() => items.ContainsKey("ROW_BREAKER") && !ui.IsPopupActive<BoosterPurchasePopupController>(), 600));
            Assert.Equal(3, items["ROW_BREAKER"]);
            Assert.Equal(gems - 30, items["HARD_CURRENCY"]);
            Assert.Equal(3, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("ROW_BREAKER"));

            // The booster bought clears the row of the piece tapped.
            BoardBaseObject[] row = new BoardBaseObject[8];
            for (int col = 0; col < 8; col++)
            {
                row[col] = board.CurrentBoard.GetPiece(2, col);
            }
            List<bool> cleared = BoardSceneTests.ClearedByTheFirstMatches(row);
            rowBreaker.onClick.Invoke();
            EngineHost.Step();
            Assert.True(board.IsBoardInState<Boosting>());
            BoardSceneTests.Tap(board, 2, 3);
            Assert.True(EngineHost.RunUntil(() => items["ROW_BREAKER"] == 2 && board.IsBoardInState<Matchable>(), 600));
            Assert.Equal(Enumerable.Repeat(true, 8), cleared);

            // The gems left are short of another pack: its buy button opens the store, and nothing is bought.
            System.Array.Find(buttons, b => b.BoosterButtonType == BoosterType.COLUMN_BREAKER).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<BoosterPurchasePopupController>(), 60));
            Tap("BuyButton", 30);
            Assert.True(ui.IsPopupActive<StorePopupController>());
            Assert.Equal(gems - 30, items["HARD_CURRENCY"]);
            Assert.False(items.ContainsKey("COLUMN_BREAKER"));
        }

        [Fact]
        public void BackOrThePauseButtonOpenTheQuitPopupAndQuittingGoesToTheMapALifeFewer()
        {
            BoardManager board = StartFirstLevel();
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            // The level's first move takes its life.
            Move(board, AIPlayer.Create(board.CurrentSession));
            Assert.Equal(4, player.CurrentLives);

            // Back opens the pause menu, the pause button closes it and opens it again.
            EngineHost.SetInputScript(new[] { (Time.frameCount + 1) + " key Escape" });
            EngineHost.Run(30);
            Assert.True(ui.IsPopupActive<QuitLevelPopupController>());
            Tap("BoardHUD/_pauseBtn", 60);
            Assert.False(ui.IsPopupActive<QuitLevelPopupController>());
            Tap("BoardHUD/_pauseBtn", 30);
            Assert.True(ui.IsPopupActive<QuitLevelPopupController>());

            // Quitting, once confirmed, reports the loss against the life taken and goes back to the map.
            Tap("QuitLevelButton", 30);
            Tap("YesButton");
            Assert.True(EngineHost.RunUntil(() => GameServer.LevelRoutes.Losses(_server.State).Count == 1, 600));
            Assert.True(EngineHost.RunUntil(() => !BoardManager.Exists && SingletonGameObject<MapController>.Exists, 1200));
            EngineHost.Run(30);
            Assert.Equal(4, player.CurrentLives);
            Assert.Equal(4, GameServer.TransactionRoutes.Lives(_server.State)["CurrentNumLives"]);
        }

        [Fact]
        public void MovesBoughtWhenTheMovesRunOutAreAddedAndTheGemsTakenOnTheServer()
        {
            BoardManager board = StartFirstLevel();
            Dictionary<string, int> items = GameServer.TransactionRoutes.Items(_server.State);
            int gems = items["HARD_CURRENCY"];
            RunOutOfMoves(board);

            Tap("ConfirmButton");

            Assert.True(EngineHost.RunUntil(() => board.IsBoardInState<Matchable>(), 600));
            Assert.Equal(5, board.CurrentSession.Moves);
            Assert.Equal(gems - 10, items["HARD_CURRENCY"]);
            Assert.Equal(gems - 10, EvtaTix.Store.GameStoreData.Instance.GetItemBalance("HARD_CURRENCY"));
            Assert.True(EngineHost.RunUntil(() => !SingletonGameObject<UIManager>.Instance.IsPopupActive<OutOfMovesPopupController>(), 600));
        }

        [Fact]
        public void GivingUpWhenTheMovesRunOutLosesTheLevelReportsTheLossAndGoesBackToTheMap()
        {
            BoardManager board = StartFirstLevel();
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            RunOutOfMoves(board);

            Tap("GiveUpButton");
            Assert.True(EngineHost.RunUntil(() => ui.IsPopupActive<PostLevelLosePopupController>(), 3000));
            // The loss is reported against the life the level's start took.
            Assert.True(EngineHost.RunUntil(() => GameServer.LevelRoutes.Losses(_server.State).Count == 1, 600));
            EngineHost.Run(5);

            // Its close hands the lost level's end to the puzzle server, then the map: the level stays to play.
            PuzzleProgressManager progress = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager;
            Tap("CloseButton");
            Assert.True(EngineHost.RunUntil(() => progress.IsInit(), 600));
            Assert.True(EngineHost.RunUntil(() => !BoardManager.Exists && SingletonGameObject<MapController>.Exists
                && SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById.Count == 5, 1200));
            EngineHost.Run(5);
            Assert.Equal(MapMarker.State.Enabled, SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(1).CurrentState);
        }
    }
}
