/*
 * Builds and runs one match-board session: it reads a level profile, creates pooled slots, pieces
 * and board furniture for one or more Board objects, lays them out, then ticks an SKStateMachine
 * and the BoardSessionManager from Update. SetupBoardScene calls InitCurrentBoard per board, which
 * creates fixed pieces first, rerolls random colors until no match forms, trims objective counts
 * and shuffles if no move exists. Public methods cover swaps and combos, post-turn actions, piece
 * replacement, shuffles, scrolling and hints, sharing CurrentBoard, CurrentSession,
 * CurrentMatches, PendingMatches and CreatedPieces with callers. CleanUpBoardScene tears down and
 * unregisters listeners so RestartBoard can rebuild on the same object.
 */
using Prime31.StateKit;
using EvtaTix.Constants;
using EvtaTix.Enumerations;
using EvtaTix.LevelEditor;
using EvtaTix.Match.UI;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Match.Unlock;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Derives from SingletonGameObject, so other code, and this class itself when recording
    /// boosters, reaches it through BoardManager.Instance.
    /// </summary>
    public class BoardManager : SingletonGameObject<BoardManager>
    {
        /// <summary>
        /// Door shown over the board; only OpenDoor and CloseDoor use it.
        /// </summary>
        [SerializeField]
        private GameBoardDoor _gameBoardDoor = null;
        /// <summary>
        /// Prefab handed out through the RewardPrefab property; nothing in this class instantiates
        /// it.
        /// </summary>
        [SerializeField]
        private GameObject _rewardPrefab = null;
        /// <summary>
        /// In multi-board levels this is one entry of _allBoards: during setup it points at each
        /// board as it is built, because every Create helper initializes objects against
        /// CurrentBoard, and afterwards ScrollToNextBoard moves it forward.
        /// </summary>
        public Board CurrentBoard { get; private set; }
        public BoardSessionManager CurrentSession { get; private set; }
        public GameplayRecorder GameRecorder { get; private set; }
        /// <summary>
        /// Assigned a new MatchesInfo when a swap produces a match or combo, and set to null when
        /// that set ends up empty; a swap that is swapped back leaves the previous value in place.
        /// </summary>
        public MatchesInfo CurrentMatches { get; set; }
        /// <summary>
        /// Reset to an empty list at each setup; post-win transformations append to it, and
        /// CreatePendingPieces skips pieces that already belong to one of these matches.
        /// </summary>
        public List<MatchInfo> PendingMatches { get; set; }
        public List<BoardBaseObject> CollectedPieces { get; set; }
        /// <summary>
        /// Queue of pieces to spawn, consumed and cleared by CreatePendingPieces; each entry
        /// replaces its origin object plus Count - 1 random pieces.
        /// </summary>
        public List<CreatedObjectInfo> CreatedPieces { get; set; }
        /// <summary>
        /// Copied out of the level info at setup and run once by ExecutePrelevelBoosters;
        /// OnBoardStateEvent also records them once recording starts.
        /// </summary>
        public List<BoosterType> PrelevelBoosters { get; set; }
        public GameObject SwappingObject1 { get; set; }
        public GameObject SwappingObject2 { get; set; }
        public Booster CurrentBooster { get; set; }
        /// <summary>
        /// Reset to false at each setup and set to true only when ShuffleBoard runs out of shuffle
        /// passes.
        /// </summary>
        public bool InSolvable { get; set; }
        /// <summary>
        /// Read from the mask's transform, which LayoutCurrentBoard moves to (0, _boardOffsetY, 0)
        /// before computing any slot position, so values read before the first layout reflect the
        /// scene's own placement.
        /// </summary>
        public Vector3 BoardCenterPosition
        {
            get
            {
                return _boardMask.transform.position;
            }
        }

        public GameObject RewardPrefab
        {
            get { return _rewardPrefab; }
        }

        /// <summary>
        /// When non-null, CheckMoves hints this move instead of asking MatchSolver; it is set and
        /// cleared by sequence events and cleared at each setup.
        /// </summary>
        private BoardMoveData _customMoveHint;
        private SingleLevelProfile _level;
        private Transform _boardObject;
        /// <summary>
        /// Null until SetupStateMachine runs and again after CleanUpBoardScene; Update,
        /// GetBoardState and IsBoardInState treat null as no running session.
        /// </summary>
        private SKStateMachine<BoardManager> _stateMachine;
        /// <summary>
        /// Handles to the running hint, gravity and idle-text coroutines, kept so the matching Stop
        /// method can stop exactly that instance before a new one starts.
        /// </summary>
        private IEnumerator _moveCheckingRoutine;
        private IEnumerator _gravityHintRoutine;
        private IEnumerator _idleTextRoutine;
        private int _multiplier;
        /// <summary>
        /// Filled only for MultipleBoards levels; null otherwise, which DestroyBoardObjects uses to
        /// decide between destroying one board or all of them.
        /// </summary>
        private List<Board> _allBoards;
        private ShufflingList<AudioIdentifier> _boardMusic = new ShufflingList<AudioIdentifier>(AudioIdentifier.INVALID_AUDIO_ID);

        /// <summary>
        /// Vertical world offset of the board mask and frame; Awake overwrites it for four aspect
        /// ratios, and any other ratio keeps the serialized value.
        /// </summary>
        [SerializeField]
        private float _boardOffsetY = -1.5F;

        [SerializeField]
        private BoardHUD _boardHUD = null;
        public BoardHUD BoardHUD
        {
            get { return _boardHUD; }
        }

        [SerializeField]
        private GameObject _boardMask = null;
        [SerializeField]
        private GameObject _boardFrame = null;

        /// <summary>
        /// Hint options driven by OnSequenceEvent: the highlight flags are passed to HintPiece, and
        /// the bypass flag lets CheckMoves skip its initial wait.
        /// </summary>
        private bool _highlightHintMovers;
        private bool _highlightHintReceivers;
        private bool _bypassHintingWaitDuration;

        /// <summary>
        /// One-shot flag: UsePassivePowerUp clears it, saves the pending call in _savedPowerUpUsage
        /// and returns without using the power.
        /// </summary>
        public bool PauseNextPassivePowerupUsage { get; set; }
        /// <summary>
        /// Guard so prelevel boosters run once per setup; InitCurrentBoard calls
        /// ExecutePrelevelBoosters for every board of a multi-board level, so only the first board
        /// built receives them.
        /// </summary>
        private bool _prelevelBoostersExecuted;
        /// <summary>
        /// Deferred passive power-up call, run and cleared by ResumeLastPassivePowerUpUsage.
        /// </summary>
        private System.Action _savedPowerUpUsage;

        /// <summary>
        /// Runs before Start, so the control manager, the board content and, when present, the pool
        /// are ready by the time SetupBoardScene pulls slots and pieces from the pool.
        /// </summary>
        private void Awake()
        {
            ControlManager.Instance.Init();

            //Retrieve the BoardOffsetY for different aspect ratios from the gameCanvas script
            if (SingletonGameObject<GameCanvas>.Instance.Ratio == AspectRatio.NineBySixteen)
            {
                // Each recognized ratio overrides the serialized default; LayoutCurrentBoard later
                // uses the value for the mask and frame y position.
                _boardOffsetY = -1.86F;
            }
            else if (SingletonGameObject<GameCanvas>.Instance.Ratio == AspectRatio.TenBySixteen)
            {
                _boardOffsetY = -1.98F;
            }
            else if (SingletonGameObject<GameCanvas>.Instance.Ratio == AspectRatio.ThreeByFour)
            {
                _boardOffsetY = -2.33F;
            }
            else if (SingletonGameObject<GameCanvas>.Instance.Ratio == AspectRatio.NineByEightteenAndHalf)
            {
                _boardOffsetY = -2.07F;
            }

            // Added once per object; OnTopScreenLoaded removes its own listener after the first
            // call, which is why RestartBoard adds it again.
            Events.Instance.AddListener<TopScreenLoadedEvent>(OnTopScreenLoaded);
            Events.Instance.AddListener<RewardScreenActivatedEvent>(OnRewardScreenActivated);

            // Board content loading is skipped entirely when no ContentManager instance exists.
            if (ContentManager.Instance != null)
            {
                // Board elements for region 1 are loaded when no persistence manager exists, and
                // in the level editor, whose sessions always use region 1.
                if(SingletonGameObject<PlayerPersistenceManager>.Exists && !LevelEditorManager.IsEditMode)
                    ContentManager.Instance.LoadBoardElements(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
                else
                    ContentManager.Instance.LoadBoardElements(1);
            }

            // Initialized here, before Start, when a pooling manager exists.
            if (SingletonGameObject<PoolingManager>.Exists)
            {
                SingletonGameObject<PoolingManager>.Instance.Init();
            }
        }

        /// <summary>
        /// The board is fully built before the HUD is initialized.
        /// </summary>
        private void Start()
        {
            SetupBoardScene();

            _boardHUD.InitUI();
        }

        /// <summary>
        /// Removes the reward-screen listener added in Awake before the base singleton teardown.
        /// </summary>
        public override void OnDestroy()
        {
            Events.Instance.RemoveListener<RewardScreenActivatedEvent>(OnRewardScreenActivated);
            base.OnDestroy();
        }

        /// <summary>
        /// Removes the HUD child named BoardHUD from the game canvas once the reward screen is
        /// shown.
        /// </summary>
        private void OnRewardScreenActivated(RewardScreenActivatedEvent ev)
        {
            GameCanvas.Instance.RemoveChildFromHUD("BoardHUD");
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself first, announces that the board is ready,
        /// raises a level start statistic and, in level testing, creates an AI player.
        /// </summary>
        private void OnTopScreenLoaded(TopScreenLoadedEvent ev)
        {
            Events.Instance.RemoveListener<TopScreenLoadedEvent>(OnTopScreenLoaded);

            // Evaluated before the events are raised; AI play needs both an existing
            // LevelTestManager and its ShouldUseAI flag.
            bool runAI = LevelTestManager.Exists && LevelTestManager.Instance.ShouldUseAI;

            Events.Instance.Raise(new BoardReadyEvent());
            Events.Instance.Raise(new LevelStatEvent()
            {
                Type = LevelStatEvent.EventType.Start
            });

            if (runAI)
            {
                LevelTestManager.Instance.CreateAIPlayer();
            }
        }

        public void OpenDoor()
        {
            _gameBoardDoor.Open();
        }

        public void CloseDoor()
        {
            _gameBoardDoor.Close();
        }

        /// <summary>
        /// Builds a complete session; the order matters because board creation reads
        /// CurrentSession.Mode and the state machine is created only after every board exists. An
        /// early return leaves no state machine, so Update stays idle.
        /// </summary>
        private void SetupBoardScene()
        {
            // New seed per setup, including restarts; the random color rolls and trims below draw
            // from RandomNumberManager, and OnBoardStateEvent records this seed with the
            // recording.
            RandomNumberManager.Instance.RegenerateBoardSessionSeed();

            bool isEditMode = false;
            bool specificGravityEnabled = false;
            InSolvable = false;

            if (LevelEditorManager.IsEditMode)
            {
                isEditMode = true;
            }

            if (!isEditMode)
            {
                // Outside the editor the level and difficulty come from the last played level
                // record.
                LevelInfo levelInfo = SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel;
                _level = LevelManager.Instance.GetLevelProfile(levelInfo.LevelId, levelInfo.Difficulty);
                // The boosters are copied before the list on the level record is cleared, so this
                // session keeps its own copy.
                PrelevelBoosters = new List<BoosterType>(levelInfo.PrelevelBoosters);
                levelInfo.PrelevelBoosters.Clear();
            }
            else
            {
                // Editor sessions use the edited level and the editor's applied boosters, whose
                // list is copied but not cleared.
                _level = LevelManager.Instance.CurrentLevelInfo;
                PrelevelBoosters = new List<BoosterType>(LevelEditorManager.Instance.AppliedPreLevelBooster);
            }

            // Cleared before any board is built so ExecutePrelevelBoosters runs for the first
            // board of this setup.
            _prelevelBoostersExecuted = false;

            // A missing profile opens the error popup and stops before a session, boards or
            // listeners exist.
            if (_level == null)
            {
                string errMsg = "Level not found";
                OnBoardSessionFailed(errMsg);
                return;
            }

            // Variations are read from LevelManager.AllLevelInfos rather than from _level; see
            // IsOfVariation.
            if (IsOfVariation(BoardVariations.SPECIFIC_GRAVITY))
            {
                specificGravityEnabled = true;
            }

            // Created before the boards because RandomizeCollectibles and RandomizeHiddenObject
            // branch on CurrentSession.Mode.
            CurrentSession = new BoardSessionManager();
            CurrentSession.Init(_level, IsOfVariation(BoardVariations.HARD_LEVEL));
            CurrentSession.LevelEditingEnabled = isEditMode;

            // The recorder is created here but starts recording only when the state machine leaves
            // Init, in OnBoardStateEvent.
            GameRecorder = new GameplayRecorder();
            GameRecorder.Init();
            PendingMatches = new List<MatchInfo>();
            CreatedPieces = new List<CreatedObjectInfo>();

            if (_level.BoardType == GameBoardType.SingleBoard)
            {
                // Single boards use the first profile and a visible area starting at row 0, column
                // 0.
                BoardProfile boardProfile = _level.LevelBoards[0];
                CurrentBoard = new Board(boardProfile.RowCount, boardProfile.ColumnCount, GameBoardType.SingleBoard, 0, 0);
                // Every false return from InitCurrentBoard has already opened the error popup;
                // returning here also skips the state machine and listener setup.
                if (!InitCurrentBoard(boardProfile))
                {
                    DebugLog.LogError("Failed to init single board");
                    return;
                }

                if (specificGravityEnabled)
                {
                    // Slot orders are computed after the board is filled; ShowGravity reads
                    // CurrentBoard.SlotsOrder to stagger gravity notifications.
                    CurrentBoard.SetSlotsOrders();
                }
            }
            else if (_level.BoardType == GameBoardType.ScrollingBoard)
            {
                BoardProfile boardProfile = _level.LevelBoards[0];
                // Scrolling boards start their visible area at the level's MinVisibleRow and
                // MinVisibleColumn.
                CurrentBoard = new Board(boardProfile.RowCount, boardProfile.ColumnCount, _level.BoardType, _level.MinVisibleRow, _level.MinVisibleColumn);
                if (!InitCurrentBoard(boardProfile))
                {
                    DebugLog.LogError("Failed to init scrolling board");
                    return;
                }

                if (specificGravityEnabled)
                {
                    CurrentBoard.SetSlotsOrders();
                }
            }
            else if (_level.BoardType == GameBoardType.MultipleBoards)
            {
                // Each profile is built as CurrentBoard in turn, passing its index and
                // NextBoardSide so LayoutCurrentBoard places it BoardDistance times its index away
                // from the first.
                _allBoards = new List<Board>();
                int count = _level.LevelBoards.Count;
                for (int i = 0; i < count; i++)
                {
                    BoardProfile boardProfile = _level.LevelBoards[i];
                    CurrentBoard = new Board(boardProfile.RowCount, boardProfile.ColumnCount, _level.BoardType, 0, 0);
                    if (!InitCurrentBoard(boardProfile, i, _level.NextBoardSide))
                    {
                        DebugLog.LogError("Failed to init multiple board");
                        return;
                    }

                    if (specificGravityEnabled)
                    {
                        CurrentBoard.SetSlotsOrders();
                    }

                    _allBoards.Add(CurrentBoard);
                }

                // After building, play starts on the first board.
                CurrentBoard = _allBoards[0];
                // Shifts the shared root by (count - 1) board distances along the negated
                // ScrollingDirection offsets; with three boards and offsets (1, 0) the root moves
                // 2 * BoardDistance in -x.
                _boardObject.position -= new Vector3(Constants.Constants.BoardDistance * (count - 1) * GravityUtils.OffsetCol(CurrentSession.ScrollingDirection), Constants.Constants.BoardDistance * (count - 1) * GravityUtils.OffsetRow(CurrentSession.ScrollingDirection));
            }

            // Created last, after all boards exist; a machine that already exists is sent back to
            // Init instead.
            SetupStateMachine();

            // Custom hints from a previous session do not carry over.
            _customMoveHint = null;
            _highlightHintMovers = false;
            _highlightHintReceivers = false;
            _bypassHintingWaitDuration = false;
            // These four listeners are removed again in CleanUpBoardScene, keeping adds and
            // removes balanced across restarts.
            Events.Instance.AddListener<SessionEvent>(OnChangeSession);
            Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
            Events.Instance.AddListener<BoardStateEvent>(OnBoardStateEvent);
            Events.Instance.AddListener<ApplicationRestartEvent>(HandleApplicationRestart);

            // Level start analytics and music are skipped in the editor.
            if (!isEditMode)
            {
                Events.Instance.Raise(new LevelEvent()
                {
                    LevelID = _level.LevelID,
                    DifficultyID = _level.DifficultyID,
                    Type = LevelEvent.EventType.Start,
                    MovesRemaining = _level.Moves
                });

                // A hard level takes the hard track regardless of game mode; a mode not listed
                // below leaves the music unchanged.
                if(LevelManager.Instance.IsHardLevel(_level.LevelID))
                {
                    AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.BOARD_SCENE_HARD_MUSIC);
                }                
                else
                {
                    if (CurrentSession.Mode == GameMode.Generic)
                    {
                        AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.BOARD_SCENE_GENERIC_MUSIC);
                    }
                    else if (CurrentSession.Mode == GameMode.Collection)
                    {
                        AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.BOARD_SCENE_COLLECTION_MUSIC);
                    }
                    else if (CurrentSession.Mode == GameMode.FindBehindBoard)
                    {
                        AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.BOARD_SCENE_FINDBEHIND_MUSIC);
                    }
                    else if (CurrentSession.Mode == GameMode.ClearBehindBoard)
                    {
                        AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.BOARD_SCENE_CLEARBEHIND_MUSIC);
                    }
                }
            }

            // An active ExtraMoves passive power adds its moves after the session is initialized,
            // so they stack on the level's move count.
            if (PassivePower.Exists && PassivePower.Instance.IsPowerActive() &&
                PassivePower.Instance.Data.Type == PassivePowerType.ExtraMoves)
            {
                CurrentSession.IncreaseMoves(PassivePower.Instance.Data.ExtraMoves);
            }
        }

        /// <summary>
        /// The first call builds the machine with Init as its start state and registers the other
        /// ten states; every state change raises BoardStateEvent with the previous and current
        /// state types. A later call with a live machine just returns it to Init.
        /// </summary>
        private void SetupStateMachine()
        {
            if (_stateMachine == null)
            {
                _stateMachine = new SKStateMachine<BoardManager>(this, new Init());
                _stateMachine.addState(new Unstable());
                _stateMachine.addState(new Stable());
                _stateMachine.addState(new Matchable());
                _stateMachine.addState(new Swapping());
                _stateMachine.addState(new Boosting());
                _stateMachine.addState(new Preparation());
                _stateMachine.addState(new Matching());
                _stateMachine.addState(new Success());
                _stateMachine.addState(new Fail());
                _stateMachine.addState(new End());

                _stateMachine.onStateChanged += () =>
                {
                    Events.Instance.Raise(new BoardStateEvent()
                    {
                        PreviousStateType = _stateMachine.previousState.GetType(),
                        CurrentStateType = _stateMachine.currentState.GetType(),
                        Event = BoardStateEvent.StateEvent.STATE_CHANGED
                    });
                };
            }
            else
            {
                _stateMachine.changeState<Init>();
            }
        }

        /// <summary>
        /// Plays the intro pan before play. Scrolling boards walk CurrentSession.TotalPaths from
        /// last to first, accumulating one waypoint per path; multiple boards get count - 1
        /// checkpoints one BoardDistance apart. Other board types do nothing and onComplete is not
        /// invoked.
        /// </summary>
        public void StartPrelevelScrolling(System.Action onComplete)
        {
            if (CurrentSession.CurrentBoardType == GameBoardType.ScrollingBoard)
            {
                List<Vector3> pathPoints = new List<Vector3>();
                List<float> times = new List<float>();
                Vector3 newPosition = _boardObject.position;
                int count = CurrentSession.TotalPaths.Count();
                for (int i = count - 1; i >= 0; i--)
                {
                    KeyValuePair<Side, int> path = CurrentSession.TotalPaths[i];
                    // Worked example: TotalPaths [(Right, 2), (Up, 3)] yields the Up waypoint
                    // first, 3 cells from the start, then the Right waypoint 2 cells further, with
                    // times of 3 and 2 times ScrollingDurationPerGrid.
                    newPosition += new Vector3(path.Value * GravityUtils.OffsetCol(path.Key), path.Value * GravityUtils.OffsetRow(path.Key));
                    pathPoints.Add(new Vector3(newPosition.x, newPosition.y));
                    times.Add(Constants.Constants.ScrollingDurationPerGrid * path.Value);
                }

                // The VFX coroutine receives onComplete, so the caller hears back when the last
                // waypoint is reached.
                StartCoroutine(SingletonGameObject<VFXManager>.Instance.ScrollTo(_boardObject.gameObject, pathPoints, times, onComplete));
            }
            else if (CurrentSession.CurrentBoardType == GameBoardType.MultipleBoards)
            {
                // The checkpoints step along the negated offsets of the side opposite
                // ScrollingDirection.
                Side oppoSide = GravityUtils.OppositeSide(CurrentSession.ScrollingDirection);
                int count = _allBoards.Count();
                Vector3 currentPosition = _boardObject.position;
                List<Vector3> pathPoints = new List<Vector3>();
                for (int i = 0; i < count - 1; i++)
                {
                    currentPosition -= new Vector3(Constants.Constants.BoardDistance * GravityUtils.OffsetCol(oppoSide), Constants.Constants.BoardDistance * GravityUtils.OffsetRow(oppoSide));
                    pathPoints.Add(new Vector3(currentPosition.x, currentPosition.y));
                }

                // The duration grows with the board count; UpdateCurrentBoardIdx runs alongside
                // and lowers the HUD board index as the root passes each checkpoint.
                SingletonGameObject<VFXManager>.Instance.ScrollTo(_boardObject.gameObject, currentPosition, Constants.Constants.ScrollingDurationPerBoard * count, onComplete);
                StartCoroutine(UpdateCurrentBoardIdx(pathPoints));
            }
        }

        /// <summary>
        /// Returns null before a state machine exists.
        /// </summary>
        public System.Type GetBoardState()
        {
            if (_stateMachine == null)
            {
                return null;
            }

            return _stateMachine.currentState.GetType();
        }

        /// <summary>
        /// Exact type comparison, so a state derived from T does not count.
        /// </summary>
        public bool IsBoardInState<T>() where T : SKState<BoardManager>
        {
            if (_stateMachine == null)
            {
                return false;
            }

            if (_stateMachine.currentState.GetType() == typeof(T))         
                return true;

            return false;
        }

        /// <summary>
        /// False when LevelManager has no level collection loaded; otherwise membership in its
        /// AllowedBoosters.
        /// </summary>
        public bool IsBoosterActive(BoosterType booster)
        {
            LevelProfile levelProfile = LevelManager.Instance.AllLevelInfos;

            if (levelProfile == null)
            {
                return false;
            }

            return levelProfile.AllowedBoosters.Contains(booster);
        }

        /// <summary>
        /// Bit test against the loaded levels' variation mask; for example a variation value of 4
        /// against a mask of 5 gives 4 &amp; 5 = 4, so true.
        /// </summary>
        public bool IsOfVariation(BoardVariations variation)
        {
            return (LevelManager.Instance.AllLevelInfos.BoardVariationBitmask & (uint)variation) != 0;
        }

        public int Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        /// <summary>
        /// Positions every slot and its contents for CurrentBoard. Slots hang under the board root;
        /// pieces and other per-cell objects hang under their slot so they follow it. For scrolling
        /// boards larger than the visible window, the root is then shifted to frame that window.
        /// </summary>
        private void LayoutCurrentBoard(int index, Side side)
        {
            // The board root is found by name once and zeroed; later boards in the same setup
            // reuse it, and DestroyBoardObjects clears the reference so the next setup looks it up
            // again.
            if(_boardObject == null)
            {
                _boardObject = GameObject.Find("Board").transform;
                _boardObject.position = Vector3.zero;
            }

            int rowCount = CurrentBoard.RowCount;
            int colCount = CurrentBoard.ColCount;

            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < colCount; col++)
                {
                    Slot slot = CurrentBoard.GetSlot(row, col);
                    if (slot == null)
                    {
                        continue;
                    }

                    BoardBaseObject piece = CurrentBoard.GetPiece(row, col);
                    Spawner spawner = CurrentBoard.GetSpawner(row, col);
                    BehindBoardBaseObject behindBoardPiece = CurrentBoard.GetBehindBoardPiece(row, col);
                    AboveBoardBaseObject aboveBoardPiece = CurrentBoard.GetAboveBoardPiece(row, col);
                    Collector collector = CurrentBoard.GetCollector(row, col);
                    HiddenObject hiddenObject = CurrentBoard.GetHiddenObject(row, col);

                    // Placed before slotPosition is computed, since BoardCenterPosition reads the
                    // mask's position; the frame sits at z -10.
                    _boardMask.transform.position = new Vector3(0, _boardOffsetY, 0);
                    _boardFrame.transform.position = new Vector3(0, _boardOffsetY, -10f);

                    // Cells are centered on the board: with 9 columns, column 0 sits at x -4 and
                    // column 8 at x +4, and rows grow upward in y. Board index times BoardDistance
                    // along the side offsets separates multiple boards.
                    Vector3 slotPosition = new Vector3(col - (colCount - 1) / 2.0f + Constants.Constants.BoardDistance * index * GravityUtils.OffsetCol(side), row - (rowCount - 1) / 2.0f + Constants.Constants.BoardDistance * index * GravityUtils.OffsetRow(side)) + BoardCenterPosition;
                    LayoutElement(slot.CachedTransform, slotPosition, _boardObject);

                    if (slot.Tunnel != null)
                    {
                        Portal portal = slot.Tunnel.Portal;

                        // Outlets face the opposite way to inlets.
                        float portalRotation = slot.Tunnel.IsOutlet ? 180 : 0;

                        // Rotation follows the slot's gravity: down 0, up 180, left -90, right 90
                        // degrees, plus the outlet's extra 180; other gravity values use the down
                        // rotation.
                        switch (slot.Info.GravityDirection)
                        {
                            case Gravity.Down:
                                portal.CachedTransform.rotation = Quaternion.Euler(0, 0, 0 + portalRotation);
                                break;
                            case Gravity.Up:
                                portal.CachedTransform.rotation = Quaternion.Euler(0, 0, 180 + portalRotation);
                                break;
                            case Gravity.Left:
                                portal.CachedTransform.rotation = Quaternion.Euler(0, 0, -90 + portalRotation);
                                break;
                            case Gravity.Right:
                                portal.CachedTransform.rotation = Quaternion.Euler(0, 0, 90 + portalRotation);
                                break;
                            default:
                                portal.CachedTransform.rotation = Quaternion.Euler(0, 0, 0 + portalRotation);
                                break;
                        }

                        LayoutElement(portal.CachedTransform, slotPosition, _boardObject);
                    }

                    //Position piece attached to bottom left corner instead of center for multi-tile pieces.
                    if (piece != null && piece.Info.Row == row && piece.Info.Column == col)
                    {
                        // Only the piece's anchor cell lays it out, so a piece spanning several
                        // slots is positioned once. Two-by-two pieces move half a slot right and
                        // down, balloons half a slot up, goggles half a slot right.
                        Vector3 objectPosition = slotPosition;
                        if (piece.Info.Type == BoardPieceType.TwoByTwoImmovable)
                        {
                            objectPosition += new Vector3(Constants.Constants.SlotWidth / 2.0f, -Constants.Constants.SlotWidth / 2.0f);
                        }
                        else if (piece.Info.Type == BoardPieceType.Balloon)
                        {
                            objectPosition += new Vector3(0.0f, Constants.Constants.SlotWidth / 2.0f);
                        }
                        else if (piece.Info.Type == BoardPieceType.Goggle)
                        {
                            objectPosition += new Vector3(Constants.Constants.SlotWidth / 2.0f, 0.0f);
                        }

                        LayoutElement(piece.CachedTransform, objectPosition, slot.CachedTransform);
                    }

                    if (behindBoardPiece != null)
                    {
                        LayoutElement(behindBoardPiece.CachedTransform, slotPosition, slot.CachedTransform);
                    }

                    if (aboveBoardPiece != null)
                    {
                        LayoutElement(aboveBoardPiece.CachedTransform, slotPosition, slot.CachedTransform);
                    }

                    if (spawner != null)
                    {
                        LayoutElement(spawner.CachedTransform, slotPosition, slot.CachedTransform);
                    }

                    if (collector != null)
                    {
                        LayoutElement(collector.CachedTransform, slotPosition, slot.CachedTransform);
                    }

                    // Hidden objects also lay out from their anchor cell only; the offset centers
                    // them over Width by Height cells, so Width 2 and Height 3 shift by (0.5,
                    // -1.0) slot widths.
                    if (hiddenObject != null && hiddenObject.Info.Row == row && hiddenObject.Info.Column == col)
                    {
                        Vector3 objPosition = slotPosition + new Vector3((hiddenObject.Width - 1) * Constants.Constants.SlotWidth / 2.0f, (1 - hiddenObject.Height) * Constants.Constants.SlotWidth / 2.0f);
                        LayoutElement(hiddenObject.CachedTransform, objPosition, slot.CachedTransform);
                    }
                }
            }

            // Conveyors are placed at the board center under the root and then draw their own
            // paths.
            foreach (Conveyor belt in CurrentBoard.GetAllConveyorBelts())
            {
                LayoutElement(belt.CachedTransform, BoardCenterPosition, _boardObject);
                belt.DrawConveyorBelts();
            }

            // Only scrolling boards continue to the visible-window framing.
            if (CurrentBoard.BoardType != GameBoardType.ScrollingBoard)
            {
                return;
            }

            //Handle case where current visible area is more than limitation.
            if (rowCount > Constants.Constants.VisibleBoardRowCount || colCount > Constants.Constants.VisibleBoardColCount)
            {
                // Saves the visible area, replays every TotalPaths move without animation to reach
                // the final window, frames the root on it, then restores the saved area for play.
                VisibleArea area = new VisibleArea(CurrentBoard.CurrentVisibleArea);
                foreach (KeyValuePair<Side, int> path in CurrentSession.TotalPaths)
                {
                    // A copy is passed because MoveBoard takes the count by reference.
                    int tempSide = path.Value;
                    CurrentBoard.MoveBoard(path.Key, ref tempSide, false);
                }

                // Rows and columns beyond the visible limit; a dimension that fits gets 0.
                int rowOffset = rowCount < Constants.Constants.VisibleBoardRowCount ? 0 : rowCount - Constants.Constants.VisibleBoardRowCount;
                int colOffset = colCount < Constants.Constants.VisibleBoardColCount ? 0 : colCount - Constants.Constants.VisibleBoardColCount;

                // Example: 12 rows with a visible limit of 9 give rowOffset 3; if the replayed
                // window starts at MinRow 3, the root moves 1.5 - 3 = -1.5 in y.
                _boardObject.position += new Vector3((colOffset / 2.0f) - CurrentBoard.CurrentVisibleArea.MinColumn,(rowOffset / 2.0f) - CurrentBoard.CurrentVisibleArea.MinRow);
                CurrentBoard.CurrentVisibleArea = area;
            }
        }

        /// <summary>
        /// Creates every object for one board profile and returns false, after opening the error
        /// popup, if randomization or the move check fails. Every cell with slot info gets a slot;
        /// invisible slots get nothing else. Fixed-color pieces are created at once, multi-cell
        /// blockers wait until portals and conveyors exist, and random-color pieces wait until all
        /// fixed pieces are placed.
        /// </summary>
        private bool InitCurrentBoard(BoardProfile bp, int index = 0, Side side = Side.Right)
        {
            List<BoardPieceInfo> collectableInfos = new List<BoardPieceInfo>();
            List<BoardPieceInfo> blockerInfos = new List<BoardPieceInfo>();

            int rowCount = bp.RowCount;
            int colCount = bp.ColumnCount;

            // Spawn parameters are applied before any slot or piece is created.
            CurrentBoard.SetBoardSpawnParameters(bp);

            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < colCount; col++)
                {
                    SlotInfo slotInfo = bp.Slots[row, col];
                    BoardPieceInfo pieceInfo = bp.BoardPieces[row, col];
                    SpawnerInfo spawnerInfo = bp.Spawners[row, col];
                    BehindBoardPieceInfo behindBoardInfo = bp.BehindBoardPieces[row, col];
                    // Above-board pieces may be absent as a null array, collectors and hidden
                    // objects as an empty array; either way the cell gets null.
                    AboveBoardPieceInfo aboveBoardInfo = bp.AboveBoardPieces == null ? null : bp.AboveBoardPieces[row, col];
                    CollectorInfo collectorInfo = bp.Collectors.Length == 0 ? null : bp.Collectors[row, col];
                    HiddenObjectInfo hiddenObjectInfo = bp.HiddenObjects.Length == 0 ? null : bp.HiddenObjects[row, col];
                    
                    if (slotInfo == null) continue;

                    // Checkerboard pattern: cells whose row + column is even, such as (0,0), use
                    // the B slot and odd ones, such as (0,1), the W slot.
                    bool isBlack = (row + col) % 2 != 0 ? false : true;
                    CreateSlot(isBlack, slotInfo);

                    // Invisible slots carry no pieces, spawners or other objects.
                    if (slotInfo.Invisible)
                    {
                        continue;
                    }

                    if (pieceInfo != null)
                    {
                        // These four multi-cell or blocker types are deferred and created after
                        // portals and conveyors.
                        if (pieceInfo.Type == BoardPieceType.TwoByTwoImmovable || pieceInfo.Type == BoardPieceType.FilmCanisterBlocker || pieceInfo.Type == BoardPieceType.Balloon || pieceInfo.Type == BoardPieceType.Goggle)
                        {
                            blockerInfos.Add(pieceInfo);
                        }
                        else if (pieceInfo.Color != BoardPieceColor.RandomColor)
                        {
                            // Fixed-color pieces go on the board now so later match checks see
                            // them.
                            CreatePiece(pieceInfo);
                        }
                        else
                        {
                            // Random-color pieces are created later by RandomizePieces.
                            collectableInfos.Add(pieceInfo);
                        }
                    }

                    if (behindBoardInfo != null)
                    {
                        CreateBehindBoardPiece(behindBoardInfo);
                    }

                    if (aboveBoardInfo != null)
                    {
                        CreateAboveBoardPiece(aboveBoardInfo);
                    }

                    if (spawnerInfo != null)
                    {
                        CreateSpawner(spawnerInfo);
                    }

                    if (collectorInfo != null)
                    {
                        CreateCollector(collectorInfo);
                    }

                    if (hiddenObjectInfo != null)
                    {
                        CreateHiddenObject(hiddenObjectInfo);
                    }
                }
            }

            foreach (PortalInfo portal in bp.Portals)
            {
                CreatePortal(portal);
            }

            foreach (ConveyorInfo conveyor in bp.ConveyorBelts)
            {
                CreateConveyorBelt(conveyor);
            }

            foreach (BoardPieceInfo blockerInfo in blockerInfos)
            {
                CreatePiece(blockerInfo);
            }

            // Random colors are rolled only after every fixed piece and blocker exists, so each
            // match check runs against the board's real neighbours.
            if (!RandomizePieces(collectableInfos))
            {
                return false;
            }

            // Objective counts are trimmed next: excess collectibles are replaced and excess
            // hidden objects removed at random.
            if (!RandomizeCollectibles(bp))
            {

                return false;
            }


            if (!RandomizeHiddenObject(bp))
            {

                return false;
            }

            // Reachability is computed on the complete board before boosters run and before the
            // move check.
            CurrentBoard.CalcAllSlotsReachabilities();
            ExecutePrelevelBoosters();
            // Boards without pieces skip the check; otherwise a board with no available move gets
            // one unanimated shuffle attempt, and if that also fails the session fails.
            if (CurrentBoard.GetAllPieces().Count > 0 && MatchSolver.GetRandomMove(CurrentBoard) == null && !ShuffleBoard(false))
            {
                string errMsg = "Cannot correctly init board with moves, check level settings!";
                OnBoardSessionFailed(errMsg);
                return false;
            }

            // Layout comes last, after shuffling, so pieces are placed at their final cells.
            LayoutCurrentBoard(index, side);
            return true;
        }
        /// <summary>
        /// Creates and executes each prelevel booster once; a null result from Create skips that
        /// booster, and the flag is set after the loop so later boards of the same setup skip the
        /// call.
        /// </summary>
        void ExecutePrelevelBoosters()
        {
            if(_prelevelBoostersExecuted)
            {
                return;
            }

            Booster newBooster;
            foreach (var item in PrelevelBoosters)
            {
                newBooster = Booster.Create(item,true);
                if (newBooster != null)
                    newBooster.ExecuteBooster(this,null);
            }
            _prelevelBoostersExecuted = true;
        }
        /// <summary>
        /// Picks the pool entry by visibility and checker color, then initializes the slot against
        /// CurrentBoard.
        /// </summary>
        private void CreateSlot(bool isBlack, SlotInfo info)
        {
            PooledItem<Component> go;
            if (info.Invisible)
            {
                go = PoolingManager.Instance.GetObjectFromPool("InvisibleSlot", new Vector3());
            }
            else if (isBlack)
            {
                go = PoolingManager.Instance.GetObjectFromPool("EmptySlotB", new Vector3());
            }
            else
            {
                go = PoolingManager.Instance.GetObjectFromPool("EmptySlotW", new Vector3());
            }

            (go.MyComponent as Slot).Init(CurrentBoard, info);
        }

        /// <summary>
        /// Pulls a piece from the pool named by info.Name and initializes it. A RandomColor info is
        /// resolved to a concrete color for Init only and then restored, so the same info can be
        /// passed again to reroll, as RandomizePieces does after a match.
        /// </summary>
        public BoardBaseObject CreatePiece(BoardPieceInfo info, bool placeholder = false)
        {
            BoardPieceColor oldColor = info.Color;
            BoardPieceColor oldSecondaryColor = info.SecondaryColor;

            if (info.Color == BoardPieceColor.RandomColor)
            {
                info.Color = BoardPieceUtilities.SpawnRandomColor(CurrentBoard.BoardColorCumulativeProb);

                // Dual-color pieces reroll their secondary color until it differs from the
                // primary.
                if (info.Type == BoardPieceType.DualColorMovable)
                {
                    do
                    {
                        info.SecondaryColor = BoardPieceUtilities.SpawnRandomColor(CurrentBoard.BoardColorCumulativeProb);
                    }
                    while (info.SecondaryColor == info.Color);
                }
            }

            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());

            BoardBaseObject bo = go.MyComponent as BoardBaseObject;
            bo.Init(CurrentBoard, info, placeholder);
            // Both colors go back to their original values, including RandomColor.
            info.Color = oldColor;
            info.SecondaryColor = oldSecondaryColor;

            return bo;
        }

        /// <summary>
        /// Same primary color rule as CreatePiece; the pool key is the booster type's enum name. If
        /// the pooled component is not a BoardBaseObject, null is returned without Init.
        /// </summary>
        public BoardBaseObject CreateBoosterPiece(BoosterType boosterType, BoardPieceInfo info, bool isOnBoard = false)
        {
            BoardPieceColor oldColor = info.Color;

            if (info.Color == BoardPieceColor.RandomColor)
            {
                info.Color = BoardPieceUtilities.SpawnRandomColor(CurrentBoard.BoardColorCumulativeProb);
            }
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(boosterType.ToString(), new Vector3());

            BoardBaseObject bo = go.MyComponent as BoardBaseObject;
            if (bo != null)
            {
                // Init's third argument is the inverse of isOnBoard.
                bo.Init(CurrentBoard, info, !isOnBoard);
            }

            info.Color = oldColor;

            return bo;
        }

        /// <summary>
        /// Creates each random-color piece and rerolls it while MatchSolver reports a match through
        /// it; a reroll destroys the piece with no delay and creates it again from the same info.
        /// </summary>
        private bool RandomizePieces(List<BoardPieceInfo> pieceInfos)
        {
            // For scrolling boards the whole grid is treated as visible while rolling, and the
            // saved window is restored after a successful run.
            VisibleArea originalVisibleArea = new VisibleArea(CurrentBoard.CurrentVisibleArea);
            //Total area is visible when creating pieces.
            if (CurrentBoard.BoardType == GameBoardType.ScrollingBoard)
            {
                CurrentBoard.CurrentVisibleArea = new VisibleArea(0, CurrentBoard.RowCount - 1, 0, CurrentBoard.ColCount - 1);
            }

            foreach (BoardPieceInfo info in pieceInfos)
            {
                BoardBaseObject bo = CreatePiece(info);

                // Counts rerolls per piece: with PieceRandomizeFailureCount N, the N + 1th match
                // found ends setup with the error popup.
                int failureCount = 0;
                while (MatchSolver.GetMatches(CurrentBoard, bo) != null)
                {
                    ++failureCount;
                    CurrentBoard.DestroyPiece(bo, 0.0F);

                    bo = CreatePiece(info);

                    if (failureCount > Constants.Constants.PieceRandomizeFailureCount)
                    {
                        string errMsg = "Cannot create random pieces without causing matches, check level settings.";
                        OnBoardSessionFailed(errMsg);
                        return false;
                    }
                }
            }
            
            if (CurrentBoard.BoardType == GameBoardType.ScrollingBoard)
            {
                CurrentBoard.CurrentVisibleArea = originalVisibleArea;
            }

            return true;
        }

        /// <summary>
        /// Pool by name and Init against CurrentBoard; above-board pieces, collectors, hidden
        /// objects and conveyors follow the same pattern.
        /// </summary>
        private void CreateBehindBoardPiece(BehindBoardPieceInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());

            BehindBoardBaseObject bo = go.MyComponent as BehindBoardBaseObject;
            bo.Init(CurrentBoard, info);
        }

        private void CreateAboveBoardPiece(AboveBoardPieceInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());

            AboveBoardBaseObject bo = go.MyComponent as AboveBoardBaseObject;
            bo.Init(CurrentBoard, info);
        }

        /// <summary>
        /// Spawners use a single pool entry for every spawner info.
        /// </summary>
        private void CreateSpawner(SpawnerInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool("Spawner", new Vector3());

            Spawner sp = go.MyComponent as Spawner;
            sp.Init(CurrentBoard, info);

            // A collectible already in the spawner's cell turns it into a collectible spawner for
            // that piece's Layer; InitCurrentBoard creates fixed-color pieces before the spawner
            // of the same cell.
            BoardBaseObject piece = CurrentBoard.GetPiece(info.Row, info.Column);
            if (piece != null && piece.Info.Type.Equals(BoardPieceType.Collectible))
            {
                sp.SetAsCollectibleSpawner(piece.Info.Layer);
            }
        }

        private void CreateCollector(CollectorInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());

            Collector collector = go.MyComponent as Collector;
            collector.Init(CurrentBoard, info);
        }

        private void CreateHiddenObject(HiddenObjectInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());
            
            HiddenObject ho = go.MyComponent as HiddenObject;
            ho.Init(CurrentBoard, info);
        }

        /// <summary>
        /// Needs both end slots; if either is missing it logs an error and neither end gets a
        /// portal.
        /// </summary>
        private void CreatePortal(PortalInfo info)
        {
            Slot inlet = CurrentBoard.GetSlot(info.InletRow, info.InletColumn);
            Slot outlet = CurrentBoard.GetSlot(info.OutletRow, info.OutletColumn);

            if (inlet == null || outlet == null)
            {
                DebugLog.LogError("No slot available for portal");
                return;
            }

            PooledItem<Component> inletObj = PoolingManager.Instance.GetObjectFromPool(info.InletName, new Vector3());
            PooledItem<Component> outletObj = PoolingManager.Instance.GetObjectFromPool(info.OutletName, new Vector3());

            // Both slots receive the same PortalInfo, each with its own pooled portal object.
            inlet.SetPortal(info, inletObj.MyComponent as Portal);
            outlet.SetPortal(info, outletObj.MyComponent as Portal);
        }

        private void CreateConveyorBelt(ConveyorInfo info)
        {
            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(info.Name, new Vector3());

            Conveyor cb = go.MyComponent as Conveyor;
            cb.Init(CurrentBoard, info);
        }

        /// <summary>
        /// Turns a match's bonus cell into a new bonus piece: the piece already there is marked
        /// matched, the new one is placed at the slot, kept on the effects layer and unmasked
        /// during its intro, and the creator slots are locked for the intro's length.
        /// </summary>
        public void CreateBonus(BonusInfo bonusInfo, List<BoardBaseObject> creators)
        {
            Slot slot = CurrentBoard.GetSlot(bonusInfo.Row, bonusInfo.Column);
            Vector3 pos = slot.CachedTransform.position;

            // Built fresh from the bonus info at the bonus cell.
            BoardPieceInfo newPiece = new BoardPieceInfo(bonusInfo.Row, bonusInfo.Column, 1, bonusInfo.BonusType, bonusInfo.BonusColor, true, true);

            // Bonus types ordered before MatchFive get effect style 1 and the rest style 2, so
            // this depends on the order of the enum.
            int effectType = bonusInfo.BonusType < BoardPieceType.MatchFive ? 1 : 2;

            // The current occupant is passed through Matched() rather than destroyed here.
            BoardBaseObject replaceObject = CurrentBoard.GetPiece(bonusInfo.Row, bonusInfo.Column);
            if (replaceObject != null)
            {
                replaceObject.Matched();
            }

            BoardBaseObject newBonusObject = CreatePiece(newPiece);
            newBonusObject.gameObject.layer = LayerMask.NameToLayer(Constants.Constants.EffectsRaycastLayerName);
            LayoutElement(newBonusObject.CachedTransform, pos, slot.CachedTransform);
            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = newBonusObject.CachedTransform });

            GameObject effect = SingletonGameObject<VFXManager>.Instance.InitBonusCreationEffect(pos, newBonusObject, effectType);
            GameObjectUtils.SetGameObjectLayerRecursively(effect, Constants.Constants.EffectsRaycastLayerName);

            // The intro duration drives both the creator slot locks and the delay before
            // ResetLayerAfterWait.
            float waitDuration = SingletonGameObject<VFXManager>.Instance.BonusIntro(newBonusObject.gameObject, bonusInfo.BonusType);

            foreach (BoardBaseObject creatorObject in creators)
            {
                Slot cSlot = CurrentBoard.GetSlot(creatorObject.Info.Row, creatorObject.Info.Column);
                cSlot.LockSlot(waitDuration);
            }

            StartCoroutine(ResetLayerAfterWait(waitDuration, newBonusObject, effect));
        }

        /// <summary>
        /// Undoes CreateBonus's temporary state after the intro: board raycast layer, sprite
        /// masking, unit scale and the effect's default layer.
        /// </summary>
        private IEnumerator ResetLayerAfterWait(float waitDuration, BoardBaseObject piece, GameObject effect)
        {
            yield return new WaitForSeconds(waitDuration);

            piece.gameObject.layer = LayerMask.NameToLayer(Constants.Constants.BoardRaycastLayerName);
            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = piece.CachedTransform});
            piece.CachedTransform.localScale = Vector3.one;
            GameObjectUtils.SetGameObjectLayerRecursively(effect, Constants.Constants.DefaultRaycastLayerName);
        }

        /// <summary>
        /// Pooled at piece1's slot; a pending combo is parented under that slot so it moves with
        /// it.
        /// </summary>
        public BonusComboPiece CreateBonusComboPiece(BoardPieceInfo piece1, BoardPieceInfo piece2, ComboMatchType comboType, bool isPending = false, string contentID = null)
        {
            Slot slot = CurrentBoard.GetSlot(piece1.Row, piece1.Column);

            PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool("BonusComboPiece", slot.CachedTransform.position);

            BonusComboPiece bcp = go.MyComponent as BonusComboPiece;
            bcp.Init(CurrentBoard, piece1, piece2, comboType, isPending, contentID);

            if (isPending)
            {
                //Put it under the source slot
                go.MyTransform.SetParent(slot.CachedTransform);
            }

            return bcp;
        }

        /// <summary>
        /// Spawns a piece outside its slot and queues the slot as a waypoint, so it travels in
        /// along gravity; a missing slot does nothing.
        /// </summary>
        public void SpawnPieceOnBoard(BoardPieceInfo newPieceInfo)
        {
            Slot slot = CurrentBoard.GetSlot(newPieceInfo.Row, newPieceInfo.Column);

            if (slot != null)
            {
                Vector3 position = slot.CachedTransform.position;
                position = SpawnPositionOffset(slot, position);
                BoardBaseObject piece = CreatePiece(newPieceInfo);
                LayoutElement(piece.CachedTransform, position);

                piece.AddWaypoint(slot);
            }
        }

        /// <summary>
        /// The offset is opposite to gravity: gravity down starts the piece SpawnPositionOffset
        /// above the slot, gravity left starts it to the right. Other gravity values leave the
        /// position unchanged.
        /// </summary>
        private Vector3 SpawnPositionOffset(Slot slot, Vector3 position)
        {
            switch (slot.Info.GravityDirection)
            {
                case Gravity.Down:
                    position.y += Constants.Constants.SpawnPositionOffset;
                    break;
                case Gravity.Up:
                    position.y -= Constants.Constants.SpawnPositionOffset;
                    break;
                case Gravity.Right:
                    position.x -= Constants.Constants.SpawnPositionOffset;
                    break;
                case Gravity.Left:
                    position.x += Constants.Constants.SpawnPositionOffset;
                    break;
            }

            return position;
        }

        /// <summary>
        /// Swaps one piece for another at the same place. The old piece is destroyed with
        /// visualDelay, and the new one, created from newPieceInfo unless newGo is given, is put at
        /// the old position with its renderers hidden; WaitToReplacePiece reveals and reparents it
        /// after the delay. The new piece is returned at once, before it is visible.
        /// </summary>
        public BoardBaseObject ReplacePiece(BoardBaseObject oldObject, BoardPieceInfo newPieceInfo, bool withAnimation = false, Vector3 animationStartPosition = default(Vector3), float visualDelay = 0.0F, BoardBaseObject newGo = null, System.Action onComplete = null)
        {
            // Parent and position are captured before the old piece is destroyed.
            Transform parentTran = oldObject.CachedTransform.parent;
            Vector3 pos = oldObject.CachedTransform.position;

            // Cage state is read before destruction so the new piece can be caged again.
            bool prevCaged = oldObject.IsCaged;
            CurrentBoard.DestroyPiece(oldObject, visualDelay);
            if (newGo == null)
            {
                newGo = CreatePiece(newPieceInfo, false);
            }
            newGo.CachedTransform.position = pos;
            if (withAnimation)
            {
                // With animation the target slot stays locked for the delay plus one move
                // duration.
                CurrentBoard.GetSlot(newPieceInfo.Row, newPieceInfo.Column).LockSlot(visualDelay + Constants.Constants.MoveDuration);
            }

            Renderer[] newObjRenderers = newGo.GetComponentsInChildren<Renderer>();

            foreach (Renderer renderer in newObjRenderers)
            {
                renderer.enabled = false;
            }

            if(prevCaged)
            {
                CageBlocker cage = CurrentBoard.GetAboveBoardPiece(newPieceInfo.Row, newPieceInfo.Column) as CageBlocker;
                cage.CagePiece();
            }

            // onComplete runs from the coroutine, after the delay.
            StartCoroutine(WaitToReplacePiece(visualDelay, withAnimation, newGo, parentTran, newObjRenderers, animationStartPosition, onComplete));
            return newGo;
        }

        /// <summary>
        /// After the delay, shows the renderers, parents the piece under the old parent at that
        /// parent's position and, when asked, animates it from startPosition.
        /// </summary>
        private IEnumerator WaitToReplacePiece(float delay, bool animation, BoardBaseObject newObject, Transform oldParent, Renderer[] objRenderers, Vector3 startPosition, System.Action onComplete)
        {
            // A zero delay skips the wait, so the work runs as soon as the coroutine is started.
            if (delay > 0.0F)
            {
                yield return new WaitForSeconds(delay);
            }

            foreach (Renderer renderer in objRenderers)
            {
                renderer.enabled = true;
            }
            
            LayoutElement(newObject.CachedTransform, oldParent.position, oldParent);
            if (animation)
            {
                SingletonGameObject<VFXManager>.Instance.MovePieceTo(newObject.CachedTransform, startPosition, oldParent.position);
            }

            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Parent first, then world position, so the final world position is exactly position
        /// whatever the parent's transform; a null parent leaves the object at the scene root.
        /// </summary>
        public void LayoutElement(Transform obj, Vector3 position, Transform parent = null)
        {
            obj.SetParent(parent);
            obj.position = position;
        }

        /// <summary>
        /// Scrolls toward collectibles that drifted too far: if the board's minimum distance from
        /// its bound exceeds the session's MaxOffsetFromBound, it scrolls by the excess. Example: a
        /// maximum of 2 and a minimum of 5 toward Up scrolls Up by 3. Returns false when no scroll
        /// starts.
        /// </summary>
        public bool FollowCollectibles(System.Action onComplete = null)
        {
            int maxOffset = CurrentSession.MaxOffsetFromBound;

            Side side;
            int minOffset = CurrentBoard.GetMinDistFromBound(out side);

            if (minOffset > maxOffset)
            {
                Events.Instance.Raise(new LevelEvent()
                {
                    LevelID = CurrentSession.LevelId,
                    DifficultyID = CurrentSession.Difficulty,
                    Type = LevelEvent.EventType.FollowCollectible,
                    Score = CurrentSession.Score,
                    MovesMade = CurrentSession.MovesMade,
                    MovesRemaining = CurrentSession.Moves
                });
                return ScrollBoard(side, minOffset - maxOffset, onComplete);
            }

            return false;
        }

        /// <summary>
        /// Collection mode only: if more collectibles exist than the objective's initial count,
        /// random ones are replaced by random-color gems until the count matches.
        /// </summary>
        private bool RandomizeCollectibles(BoardProfile bp)
        {
            if (CurrentSession.Mode != GameMode.Collection)
            {
                return true;
            }

            List<BoardBaseObject> visibleCollectibles = new List<BoardBaseObject>();
            int currentCount = CurrentBoard.GetCollectibleCount(visibleCollectibles);
            int randomCount = bp.BoardObjectives.CollectibleInitalCount;

            // Equal or fewer collectibles leave the board unchanged.
            if (currentCount <= randomCount)
            {
                return true;
            }

            // Example: 7 collectibles with an initial count of 4 replace 3 of them.
            currentCount -= randomCount;

            for (int i = 0; i < currentCount; i++)
            {
                // Picked indexes are removed from the list, so no collectible is replaced twice.
                int rndIndex = RandomNumberManager.Instance.Range(0, visibleCollectibles.Count);
                BoardBaseObject bo = visibleCollectibles[rndIndex];

                int row = bo.Info.Row;
                int col = bo.Info.Column;
                visibleCollectibles.RemoveAt(rndIndex);

                CurrentBoard.DestroyPiece(bo);
                // The same RandomColor info is reused for every reroll; CreatePiece resolves a new
                // color each time.
                BoardPieceInfo info = new BoardPieceInfo(row, col, 1, BoardPieceType.Gem, BoardPieceColor.RandomColor, true, true);
                CreatePiece(info);

                BoardBaseObject newPiece = CurrentBoard.GetPiece(row, col);
                int failureCount = 0;
                // The limit check precedes each reroll: with limit N, N + 1 rerolls are tried and
                // the next match found fails the session.
                while (MatchSolver.GetMatches(CurrentBoard, newPiece) != null)
                {
                    if (failureCount > Constants.Constants.PieceRandomizeFailureCount)
                    {
                        string errMsg = "Cannot create random piece without causing matches, check level settings.";
                        OnBoardSessionFailed(errMsg);
                        return false;
                    }

                    CurrentBoard.DestroyPiece(newPiece);
                    CreatePiece(info);
                    newPiece = CurrentBoard.GetPiece(row, col);
                    failureCount++;
                }
            }

            return true;
        }

        /// <summary>
        /// FindBehindBoard mode only: makes the number of hidden objects equal the objective by
        /// destroying random extras; fewer than required fails the session.
        /// </summary>
        private bool RandomizeHiddenObject(BoardProfile bp)
        {
            if (CurrentSession.Mode != GameMode.FindBehindBoard)
            {
                return true;
            }

            // Scrolling boards check per objective node, counting only what is in the current
            // visible window, then move the window to the next node without animation.
            if (CurrentBoard.BoardType == GameBoardType.ScrollingBoard)
            {
                List<ObjectiveScrollingNode> scrollingPaths = _level.ScrollingPath.ObjectivePaths;
                VisibleArea originalVisibleArea = new VisibleArea(CurrentBoard.CurrentVisibleArea);

                foreach (ObjectiveScrollingNode scrollingSide in scrollingPaths)
                {
                    List<HiddenObject> allHidden = new List<HiddenObject>();
                    int numOfVisibleObject = CurrentBoard.GetAllHiddenObjectsInVisibleArea(allHidden);
                    // The target is the first objective's value.
                    int correctNumber = scrollingSide.Objective.Objectives.First().Value;
                    // An exact count returns at once with the window restored, so later nodes are
                    // not checked.
                    if(numOfVisibleObject == correctNumber) //The number is exactly as expected, ok.
                    {
                        CurrentBoard.CurrentVisibleArea = originalVisibleArea;
                        return true;
                    }
                    else if(numOfVisibleObject < correctNumber) //The visible area does not have enough number of hidden objects.
                    {
                        string errMsg = "Not enough hidden object to meet the level targets. Check level settings.";
                        OnBoardSessionFailed(errMsg);
                        return false;
                    }
                    else //There are more pieces than expected, performs destruction.
                    {
                        // Example: 5 visible against a target of 3 destroys 2 random hidden
                        // objects.
                        int diffCount = numOfVisibleObject - correctNumber;
                        for (int j = 0; j < diffCount; j++)
                        {
                            int rndIndex = RandomNumberManager.Instance.Range(0, allHidden.Count);
                            HiddenObject ho = allHidden[rndIndex];
                            allHidden.RemoveAt(rndIndex);

                            CurrentBoard.DestroyHiddenObject(ho);
                        }
                    }

                    //Not reach end node yet, we can scroll again.
                    if (!scrollingSide.IsEndNode)
                    {
                        // A copy is passed because MoveBoard takes the count by reference.
                        int tempCount = scrollingSide.ScrollingCount;
                        CurrentBoard.MoveBoard(scrollingSide.ScrollingSide, ref tempCount, false);
                    }
                }

                // Window restored after the last node.
                CurrentBoard.CurrentVisibleArea = originalVisibleArea;
            }
            else
            {
                // Non-scrolling boards compare all hidden objects on the board with the first
                // board objective.
                List<HiddenObject> visibleHiddenObjects = new List<HiddenObject>();
                int currentCount = CurrentBoard.GetAllHiddenObjects(visibleHiddenObjects);
                int requiredCount = bp.BoardObjectives.Objectives.First().Value;

                if (currentCount == requiredCount)
                {
                    return true;
                }

                if(currentCount < requiredCount)
                {
                    string errMsg = "Not enough hidden object to meet the level targets. Check level settings.";
                    OnBoardSessionFailed(errMsg);
                    return false;
                }

                currentCount -= requiredCount;
                for (int i = 0; i < currentCount; i++)
                {
                    int rndIndex = RandomNumberManager.Instance.Range(0, visibleHiddenObjects.Count);
                    HiddenObject ho = visibleHiddenObjects[rndIndex];
                    visibleHiddenObjects.RemoveAt(rndIndex);

                    CurrentBoard.DestroyHiddenObject(ho);
                }
            }

            return true;
        }

        /// <summary>
        /// Resets the session moves and starts turning gems into bonuses; totalCount is the number
        /// of conversions to attempt.
        /// </summary>
        public void PostWinEffects(int totalCount, System.Action onComplete)
        {
            CurrentSession.ResetMoves();
            StartCoroutine(RandomizePiecesToBonuses(totalCount, onComplete));
        }

        /// <summary>
        /// Replaces one random visible gem with the given type at once, keeping its color unless
        /// forceRainbowColor is set.
        /// </summary>
        public void ReplaceRandomPiece(BoardPieceType type, bool forceRainbowColor)
        {
            List<BoardBaseObject> regularPieces = CurrentBoard.FindAllVisiblePieces(BoardPieceType.Gem);
            int rndIndex = RandomNumberManager.Instance.Range(0, regularPieces.Count);
            BoardBaseObject oldObj = regularPieces[rndIndex];
            BoardPieceColor color = forceRainbowColor ? BoardPieceColor.Rainbow : oldObj.Info.Color;
            BoardPieceInfo newPieceInfo = new BoardPieceInfo(oldObj.Info.Row, oldObj.Info.Column, 1, type, color, true, true);
            var newObj = ReplacePiece(oldObj, newPieceInfo);
        }

        /// <summary>
        /// Post-win sequence: eye glow, HUD countdown, then one trail and delayed transformation
        /// per interval. Each transformation is its own coroutine, so they overlap when the trail
        /// lasts longer than the interval.
        /// </summary>
        private IEnumerator RandomizePiecesToBonuses(int totalCount, System.Action onComplete)
        {
            // The gem list is taken once; chosen gems are removed from it, so no gem is picked
            // twice.
            List<BoardBaseObject> regularPieces = CurrentBoard.FindAllVisiblePieces(BoardPieceType.Gem);
           
            _boardHUD.TurnEyeGlowOn();
            yield return new WaitForSeconds(0.5F); //Wait for eye to glow

            _boardHUD.StartMoveCountdown(totalCount);
            
            for(int i = 0; i < totalCount; ++i)
            {
                // Stops transforming early when gems run out; the eye glow still turns off and
                // onComplete still runs.
                if(regularPieces.Count == 0)
                {
                    break;
                }

                int rndIndex = RandomNumberManager.Instance.Range(0, regularPieces.Count);
                BoardBaseObject rndPiece = regularPieces[rndIndex];
                regularPieces.RemoveAt(rndIndex);

                BoardPieceType newBonusType;
                switch(CurrentSession.Mode)
                {
                    case GameMode.Generic:
                        // Generic mode picks MatchT or MatchL with equal chance; Collection uses
                        // MatchT and the other modes MatchL.
                        newBonusType = RandomNumberManager.Instance.GenerateFloat() < 0.5F ? BoardPieceType.MatchT : BoardPieceType.MatchL;
                        break;
                    case GameMode.Collection:
                        newBonusType = BoardPieceType.MatchT;
                        break;
                    case GameMode.FindBehindBoard:
                    case GameMode.ClearBehindBoard:
                    default:
                        newBonusType = BoardPieceType.MatchL;
                        break;
                }
                
                BoardPieceInfo newBonusInfo = new BoardPieceInfo(rndPiece.Info.Row, rndPiece.Info.Column, 1, newBonusType, rndPiece.Info.Color, true, true);
                
                SingletonGameObject<VFXManager>.Instance.InitPostLevelWinTrail(_boardHUD.GetEyeLocation(), rndPiece.CachedTransform.position);
                // The transformation waits the trail duration so it lands when the trail arrives.
                StartCoroutine(PostWinTransformation(rndPiece, newBonusInfo, Constants.Constants.PostLevelTrailDuration));
                yield return new WaitForSeconds(Constants.Constants.PostLevelTransformInterval);
            }

            // One more trail duration lets the last started transformation finish before the glow
            // turns off.
            yield return new WaitForSeconds(Constants.Constants.PostLevelTrailDuration);
            _boardHUD.TurnEyeGlowOff();
            // Invoked without a null check, so callers must pass a callback.
            onComplete();
        }

        /// <summary>
        /// Converts one piece into a post-win bonus: burst and flash effects, replacement, a
        /// SpecialBonus match event and score popup, then activation and a pending match entry.
        /// </summary>
        private IEnumerator PostWinTransformation(BoardBaseObject oldObj, BoardPieceInfo newPiece, float delay = 0.0F)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            
            PoolingManager.Instance.GetObjectFromPool(Constants.Constants.BonusBurst, oldObj.CachedTransform.position);
            SingletonGameObject<VFXManager>.Instance.InitTransformationFlash(oldObj.CachedTransform.position);
            BoardBaseObject newBonusPiece = ReplacePiece(oldObj, newPiece);

            Events.Instance.Raise(new MatchEvent
            {
                EventType = MatchEvent.Type.SpecialBonus,
                Multipler = 1
            });
            // The score comes from the shared table; ShowScoreEffect then multiplies it by
            // difficulty for display.
            int score = MatchEvent.Scores[MatchEvent.Type.SpecialBonus];
            ShowScoreEffect(score, newPiece.Color, oldObj.CachedTransform.position);

            SingletonGameObject<VFXManager>.Instance.ActivatePiece(newBonusPiece);
            // The new bonus is queued in PendingMatches, which CreatePendingPieces consults.
            PendingMatches.Add(new MatchInfo(newBonusPiece, true));
        }

        /// <summary>
        /// Spawns queued CreatedPieces: each entry replaces its origin object and then Count - 1
        /// random candidates, all animating from the origin's position with the entry's delay.
        /// Candidates are visible regular or bonus pieces that are not destroyed and not in a
        /// pending match.
        /// </summary>
        public void CreatePendingPieces()
        {
            if (CreatedPieces.Count == 0)
            {
                return;
            }

            List<BoardBaseObject> updatedPieces = CurrentBoard.FindAllVisiblePieces(BoardPieceUtilities.GetRegularAndBonusTypes());

            // Iterates a copy because candidates are removed from the list inside the loop.
            BoardBaseObject[] arr = new BoardBaseObject[updatedPieces.Count];
            updatedPieces.CopyTo(arr);
            foreach (BoardBaseObject bo in arr)
            {
                if (bo.IsDestroyed)
                {
                    updatedPieces.Remove(bo);
                    continue;
                }

                if (PendingMatches.Count != 0)
                {
                    foreach (MatchInfo pInfo in PendingMatches)
                    {
                        if (pInfo.AllMatchedPieces.Contains(bo))
                        {
                            updatedPieces.Remove(bo);
                            break;
                        }
                    }
                }
            }

            foreach (CreatedObjectInfo createdPiece in CreatedPieces)
            {
                float pDelay = createdPiece.Delay;
                int pCount = createdPiece.Count;

                BoardBaseObject destroyObj = createdPiece.OriginObj.GetComponent<BoardBaseObject>();
                Vector3 destroyObjPosition = destroyObj.CachedTransform.position;
                BoardPieceInfo boardInfo = new BoardPieceInfo(createdPiece.Info);
                
                
                ReplacePiece(destroyObj, boardInfo, true, destroyObjPosition, pDelay);
                                      
                // Example: Count 3 replaces the origin plus two random candidates; used candidates
                // are removed, so later entries cannot reuse them, and running out stops that
                // entry early.
                for (int i = 0; i < pCount - 1; i++)                
                {
                    if(updatedPieces.Count == 0)
                    {
                        break;
                    }

                    int randomIndex = RandomNumberManager.Instance.Range(0, updatedPieces.Count);
                    BoardBaseObject replaceObj = updatedPieces[randomIndex];
                    updatedPieces.RemoveAt(randomIndex);

                    BoardPieceInfo extraPieceInfo = new BoardPieceInfo(createdPiece.Info);
                    extraPieceInfo.Row = replaceObj.Info.Row;
                    extraPieceInfo.Column = replaceObj.Info.Column;

                    ReplacePiece(replaceObj, extraPieceInfo, true, destroyObjPosition, pDelay);
                }
            }

            // Cleared after all entries so the queue is consumed once.
            CreatedPieces.Clear();
        }

        /// <summary>
        /// Does nothing until a state machine exists; the state machine ticks before the session
        /// each frame.
        /// </summary>
        private void Update()
        {
            if (_stateMachine == null)
            {
                return;
            }

            _stateMachine.update(Time.deltaTime);

            CurrentSession.Update();
        }

        public bool IsHUDUpdated()
        {
            return _boardHUD.IsHUDSynced();
        }

        /// <summary>
        /// Both pieces must exist; unless freeSwap is set they must also be vertical or horizontal
        /// neighbours.
        /// </summary>
        public bool CanSwapTwoObjects(BoardBaseObject piece1, BoardBaseObject piece2, bool freeSwap = false)
        {
            if (piece1 == null || piece2 == null)
            {
                return false;
            }

            if (!freeSwap && !MatchSolver.AreVerticalOrHorizontalNeighbors(piece1, piece2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Objects without a BoardBaseObject give null, which CanSwapTwoObjects rejects.
        /// </summary>
        public bool SwapTwoObjects(GameObject Go1, GameObject Go2, System.Action OnComplete, bool freeSwap = false)
        {
            BoardBaseObject piece1 = Go1.GetComponent<BoardBaseObject>();
            BoardBaseObject piece2 = Go2.GetComponent<BoardBaseObject>();
            return SwapTwoObjects(piece1, piece2, OnComplete, freeSwap);
        }

        /// <summary>
        /// True means the swap coroutine started; the outcome arrives through OnComplete and
        /// CurrentMatches.
        /// </summary>
        public bool SwapTwoObjects(BoardBaseObject piece1, BoardBaseObject piece2, System.Action OnComplete, bool freeSwap = false)
        {
            if (CanSwapTwoObjects(piece1, piece2, freeSwap))
            {
                StartCoroutine(SwapPiecesAndFindMatches(piece1, piece2, OnComplete, freeSwap));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a player or free swap. The board model is swapped first; a special pair becomes a
        /// combo piece, otherwise matches are searched for both pieces and a non-matching normal
        /// swap is swapped back. Only counted swaps spend a move and are recorded.
        /// </summary>
        private IEnumerator SwapPiecesAndFindMatches(BoardBaseObject piece1, BoardBaseObject piece2, System.Action OnComplete, bool freeSwap = false)
        {
            // If the board refuses the swap, the callback still runs and nothing else changes.
            if (!CurrentBoard.Swap(piece1, piece2))
            {
                if (OnComplete != null)
                {
                    OnComplete();
                }

                yield break;
            }

            // IsTemporary is set while the swap is evaluated; the non-combo path clears it before
            // its callback.
            CurrentBoard.IsTemporary = true;

            ComboMatchType comboType = ComboMatchType.None;
            // Combo handling applies only to non-free swaps.
            if (MatchSolver.IsSpecialMatch(piece1, piece2, out comboType) && !freeSwap)
            {
                Events.Instance.Raise(new LevelEvent()
                {
                    LevelID = CurrentSession.LevelId,
                    DifficultyID = CurrentSession.Difficulty,
                    Type = LevelEvent.EventType.ComboPlayed,
                    Score = CurrentSession.Score,
                    MovesMade = CurrentSession.MovesMade,
                    MovesRemaining = CurrentSession.Moves,
                    ComboType = comboType
                });

                GameRecorder.RecordSwap(piece1.Info.Row, piece1.Info.Column, piece2.Info.Row, piece2.Info.Column);

                yield return StartCoroutine(SingletonGameObject<VFXManager>.Instance.SwapPiece(piece1, piece2));
                // The move is spent after the swap animation finishes.
                CurrentSession.DecreaseMoves();

                //The combo piece uses the pieces at rainbow's side as first piece..

                string contentID = null;
                bool includeSecondPiece = true;
                BoardBaseObject centerPiece;
                BoardBaseObject secondPiece;
                // comboType is a flag set. MatchSix combined with another flag centers on the
                // MatchSix piece; the second piece is kept only for exactly MatchFive | MatchSix.
                if ((comboType & ComboMatchType.MatchSix) != 0 && comboType != ComboMatchType.MatchSix) //Two combined into 4x4, 
                {
                    centerPiece = piece1.Info.Type == BoardPieceType.MatchSix ? piece1 : piece2;
                    secondPiece = (centerPiece == piece1) ? piece2 : piece1;
                    contentID = BoardPieceUtilities.GetRainbowPieceID(BoardPieceType.MatchSix);

                    if(comboType != (ComboMatchType.MatchFive | ComboMatchType.MatchSix))
                    {
                        includeSecondPiece = false;
                    }
                }
                else if((comboType & ComboMatchType.MatchFive) != 0 && comboType != ComboMatchType.MatchFive)
                {
                    // MatchFive combined with another flag centers on the MatchFive piece and
                    // drops the second piece.
                    centerPiece = piece1.Info.Type == BoardPieceType.MatchFive ? piece1 : piece2;
                    secondPiece = (centerPiece == piece1) ? piece2 : piece1;
                    contentID = BoardPieceUtilities.GetRainbowPieceID(BoardPieceType.MatchFive);
                    includeSecondPiece = false;
                }
                else
                {
                    // A pure MatchFive or MatchSix combo only selects the rainbow content id; the
                    // center is piece1.
                    if(comboType == ComboMatchType.MatchFive)
                    {
                        contentID = BoardPieceUtilities.GetRainbowPieceID(BoardPieceType.MatchFive);
                    }
                    else if(comboType == ComboMatchType.MatchSix)
                    {
                        contentID = BoardPieceUtilities.GetRainbowPieceID(BoardPieceType.MatchSix);
                    }

                    centerPiece = piece1;
                    secondPiece = piece2;
                }

                // The combo piece takes over the center's role, so the center is destroyed and a
                // fresh match set holds one MatchInfo built around the combo piece.
                BonusComboPiece comboPiece = CreateBonusComboPiece(centerPiece.Info, secondPiece.Info, comboType, false, contentID);
                CurrentBoard.DestroyPiece(centerPiece);
                CurrentMatches = new MatchesInfo();

                MatchInfo newMatch = new MatchInfo(comboPiece);

                if (includeSecondPiece)
                {
                    // A kept second piece is retyped as a plain gem before joining the match
                    // horizontally.
                    secondPiece.Info.Type = BoardPieceType.Gem;
                    newMatch.AddHorizontalMatch(secondPiece, true);
                }
                CurrentMatches.AddMatchInfo(newMatch);

                if (OnComplete != null)
                {
                    OnComplete();
                }

                yield break;
            }

            // Matches are searched on the already swapped board.
            MatchInfo createdMatches1 = MatchSolver.GetMatches(CurrentBoard, piece1);
            MatchInfo createdMatches2 = MatchSolver.GetMatches(CurrentBoard, piece2);

            // No match on a normal swap: the model is swapped back and the reverse animation
            // plays; no move is spent.
            if (createdMatches1 == null && createdMatches2 == null && !freeSwap)
            {
                CurrentBoard.Swap(piece1, piece2);
                yield return StartCoroutine(SingletonGameObject<VFXManager>.Instance.SwapPiece(piece1, piece2, true));
            }
            else
            {
                // A counted swap is recorded and spends a move before its animation; a free swap
                // uses its own animation and costs nothing.
                if (!freeSwap)
                {
                    GameRecorder.RecordSwap(piece1.Info.Row, piece1.Info.Column, piece2.Info.Row, piece2.Info.Column);
                    CurrentSession.DecreaseMoves();
                    yield return StartCoroutine(SingletonGameObject<VFXManager>.Instance.SwapPiece(piece1, piece2));
                }
                else
                {
                    yield return StartCoroutine(SingletonGameObject<VFXManager>.Instance.FreeSwapItem(piece1, piece2));
                }

                CurrentMatches = new MatchesInfo();
                if(createdMatches1 != null)
                {
                    CurrentMatches.AddMatchInfo(createdMatches1);
                }

                if(createdMatches2 != null)
                {
                    CurrentMatches.AddMatchInfo(createdMatches2);
                }


                // An empty result is stored as null.
                if(CurrentMatches.AllMatchesInfo.Count == 0)
                {
                    CurrentMatches = null;
                }

            }

            CurrentBoard.IsTemporary = false;

            if (OnComplete != null)
            {
                OnComplete();
            }
        }

        /// <summary>
        /// Lets every visible piece, above-board piece, conveyor and the board's swappers act after
        /// a turn; |= keeps calling OnPostTurn and Move after one returns true. When any acts,
        /// onComplete runs after PostActionWaitDuration; otherwise it is not called and false is
        /// returned.
        /// </summary>
        public bool StartPostTurnActions(System.Action onComplete)
        {
            bool hasAnyAction = false;
            List<BoardBaseObject> boardPieces = CurrentBoard.GetAllVisiblePieces();
            foreach (BoardBaseObject piece in boardPieces)
            {
                hasAnyAction |= piece.OnPostTurn();
            }

            List<AboveBoardBaseObject> abovePieces = CurrentBoard.GetAllVisibleAbovePieces();
            foreach(var piece in abovePieces)
            {
                hasAnyAction |= piece.OnPostTurn();
            }

            List<Conveyor> conveyors = CurrentBoard.GetAllConveyorBelts();
            foreach (Conveyor conveyor in conveyors)
            {
                hasAnyAction |= conveyor.Move();
            }

            hasAnyAction |= CurrentBoard.StartSwappers();

            if (hasAnyAction)
            {
                StartCoroutine(DelayCall(onComplete, Constants.Constants.PostActionWaitDuration));
            }

            return hasAnyAction;
        }

        /// <summary>
        /// Restarts the hint routine, stopping the previous one first, so at most one instance
        /// started here runs.
        /// </summary>
        public void StartCheckingForMoves()
        {
            StopCheckingForMoves();
            _moveCheckingRoutine = CheckMoves();
            StartCoroutine(_moveCheckingRoutine);
        }

        /// <summary>
        /// Stopping also clears any shown hints and restores the 60 fps target that CheckMoves
        /// lowers.
        /// </summary>
        public void StopCheckingForMoves()
        {
            if(_moveCheckingRoutine != null)
                StopCoroutine(_moveCheckingRoutine);

            SingletonGameObject<VFXManager>.Instance.StopHintPieces();

            Application.targetFrameRate = 60;
        }

        /// <summary>
        /// Waits HintingWaitDuration unless a sequence asked to bypass it, drops the frame rate
        /// target to 30, then hints a custom move or a random solver move; with no move nothing is
        /// hinted.
        /// </summary>
        private IEnumerator CheckMoves()
        {
            if (!_bypassHintingWaitDuration)
            {
                yield return new WaitForSeconds(Constants.Constants.HintingWaitDuration);
            }
            Application.targetFrameRate = 30;

            BoardMoveData move;
            if(_customMoveHint == null)
            {
                move = MatchSolver.GetRandomMove(CurrentBoard);
            }
            else
            {
                move = _customMoveHint;
            }
           
            if (move == null)
            {
                yield break;
            }

            // Movers[i] pairs with MoveSides[i]; receivers are passed false and Gravity.Down.
            int moverCount = move.Movers.Count;
            for (int i = 0; i < moverCount; i++)
            {
                SingletonGameObject<VFXManager>.Instance.HintPiece(move.Movers[i], true, move.MoveSides[i], _highlightHintMovers);
            }

            foreach (BoardBaseObject receiver in move.Receivers)
            {
                SingletonGameObject<VFXManager>.Instance.HintPiece(receiver, false, Gravity.Down, _highlightHintReceivers);
            }
        }

        /// <summary>
        /// Only for SPECIFIC_GRAVITY levels. The first start, while no handle exists, shows
        /// notifications immediately; later restarts wait one interval first because
        /// StopHintGravity keeps the old handle.
        /// </summary>
        public void StartHintGravity()
        {
            if (!IsOfVariation(BoardVariations.SPECIFIC_GRAVITY))
            {
                return;
            }

            bool showImmediately = false;

            StopHintGravity();

            if (_gravityHintRoutine == null)
            {
                showImmediately = true;
            }

            _gravityHintRoutine = ShowGravity(showImmediately);
            StartCoroutine(_gravityHintRoutine);
        }

        public void StopHintGravity()
        {
            if (!IsOfVariation(BoardVariations.SPECIFIC_GRAVITY))
            {
                return;
            }

            if (_gravityHintRoutine != null)
                StopCoroutine(_gravityHintRoutine);
        }

        /// <summary>
        /// Endless loop: each SlotsOrder group gets a delay of its index times
        /// GravityNotificationDelayPerIndex, and the loop waits for the full spread before the next
        /// round. Example: 4 groups at 0.1 s give delays 0, 0.1, 0.2 and 0.3, then a 0.4 s wait.
        /// </summary>
        private IEnumerator ShowGravity(bool immediately)
        {
            while (true)
            {
                if (!immediately)
                    yield return new WaitForSeconds(Constants.Constants.GravityNotificationInterval);

                //Get the total count of notification for current board configuration.
                List<List<Slot>> slotOrders = CurrentBoard.SlotsOrder;
                int totalCount = slotOrders.Count;
                float maxDelay = totalCount * Constants.Constants.GravityNotificationDelayPerIndex;
                for (int i = 0; i < totalCount; i++)
                {
                    var delay = Constants.Constants.GravityNotificationDelayPerIndex * i;
                    var slots = slotOrders[i];
                    foreach (var slot in slots)
                    {
                        // Invisible slots and slots outside the current visible window get no
                        // notification.
                        if (slot.Info.Invisible)
                            continue;

                        if (!CurrentBoard.CurrentVisibleArea.InsideVisibleArea(slot.Info.Row, slot.Info.Column))
                        {
                            continue;
                        }

                        SingletonGameObject<VFXManager>.Instance.InitGravityNotifications(
                                                                                slot.CachedTransform.position,
                                                                                slot.Info.GravityDirection,
                                                                                delay);
                    }
                }

                yield return new WaitForSeconds(maxDelay);

                // Every round after the first waits the notification interval first.
                immediately = false;
            }
        }

        /// <summary>
        /// Restarts the idle-text routine, stopping the previous one first.
        /// </summary>
        public void StartIdleTextRoutine()
        {
            StopIdleTextRoutine();
            _idleTextRoutine = IdleTextRoutine();
            StartCoroutine(_idleTextRoutine);
        }

        public void StopIdleTextRoutine()
        {
            if (_idleTextRoutine != null)
                StopCoroutine(_idleTextRoutine);
        }

        /// <summary>
        /// Shows idle hint texts for the current game mode; the skip conditions are checked once at
        /// the start, not during the waits.
        /// </summary>
        private IEnumerator IdleTextRoutine()
        {
            if (LevelEditorManager.IsEditMode)
            {
                yield break;
            }

            GameMode currentGameMode = CurrentSession.Mode;
            IdleTexts idleTextConfigs = GameManager.Instance.GameVariables.IdleTextsConfiguration;
            if (idleTextConfigs == null ||
                !idleTextConfigs.GameModeIdleTextsCount.ContainsKey(currentGameMode.ToString()) ||
                ScrimController.Instance.ScrimState == ScrimController.ScrimStateEnum.On ||
                SequenceManager.Instance.IsSequenceRunning)
            {
                yield break;
            }

            int counter = 0;
            int max = idleTextConfigs.GameModeIdleTextsCount[currentGameMode.ToString()];

            // Keys are the mode's prefix followed by 1 to max; with max 3 that gives prefix1,
            // prefix2 and prefix3.
            var textsList = new List<string>();
            for (var i = 1; i <= max; i++)
            {
                textsList.Add($"{IdleTexts.GameModeTextKeyPrefix[currentGameMode.ToString()]}{i}");
            }

            while (counter < max)
            {
                // The first text waits FirstDelay seconds and each later one RemainingDelay; the
                // loop ends after max texts, each shown once.
                int idleWait = counter == 0 ? idleTextConfigs.FirstDelay : idleTextConfigs.RemainingDelay;

                yield return new WaitForSeconds(idleWait);

                string randomWordsToShow = textsList[RandomNumberManager.Instance.Range(0, textsList.Count, false)];
                textsList.Remove(randomWordsToShow); //remove to not show them again in the idle loop if luck would want it.
                Events.Instance.Raise(new TopScreenDialogEvent() { LocalizedTerm = randomWordsToShow });
                ++counter;
            }
        }

        /// <summary>
        /// Shows a score popup per match. Plain matches are placed from their matched pieces;
        /// combo, special and bonus-creating matches use the origin piece's position. The color
        /// comes from the origin.
        /// </summary>
        public void ShowTotalScoreEffects(Dictionary<MatchInfo, int> scores)
        {
            foreach (KeyValuePair<MatchInfo, int> item in scores)
            {
                MatchInfo info = item.Key;
                int score = item.Value;
                BoardBaseObject origin = info.Origin;

                Vector3 position = Vector3.zero;
                BoardPieceColor color = origin.Info.Color;

                //Check if old or bonus combo match.
                if (!info.IsComboMatch && !info.IsSpecialMatch && info.CreatedBonus == null)
                {
                    // Each piece adds a third of its x and y, which for a three-piece match is
                    // their centroid; z stays 0.
                    foreach (BoardBaseObject bo in info.AllMatchedPieces)
                    {
                        position.x += bo.CachedTransform.position.x / 3.0F;
                        position.y += bo.CachedTransform.position.y / 3.0F;
                    }
                }
                else
                {
                    position = origin.CachedTransform.position;
                }

                ShowScoreEffect(score, color, position);
            }
        }

        /// <summary>
        /// Sends a collect swoosh to the HUD objective named by the event; nothing happens if the
        /// HUD has no such item.
        /// </summary>
        public void InitObjectiveTween(BoardHUDUpdateEvent evt, BoardPieceColor color)
        {
            ObjectiveItemComponent objective = _boardHUD.GetObjectiveItem(evt.Name);

            if (objective != null)
            {
                // SpecialId is preferred over Name as the swoosh key.
                string key = evt.SpecialId != null ? evt.SpecialId : evt.Name;
                PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(Constants.Constants.CollectSwoosh);
                CollectSwoosh comp = go.MyComponent as CollectSwoosh;
                comp.Init(evt, color, key, evt.OriginatedPosition, objective);
            }
        }

        /// <summary>
        /// Plays the collectible trail toward the HUD objective; the HUD update event is raised
        /// again only when the animation calls back.
        /// </summary>
        public void InitCollectionTween(BoardHUDUpdateEvent evt)
        {
            System.Action HUDUpdate = new System.Action(() =>
            {
                Events.Instance.Raise(evt);
            });

            // The sprite key is the event name with an _HD suffix.
            string spriteKey = $"{evt.Name}_HD";
            Sprite sprite = ContentManager.Instance.GetSprite(spriteKey);
            Vector3 destination = _boardHUD.GetObjectiveItem(evt.Name).transform.position;
            Vector3 origin = BoardCenterPosition;   

            var go = SingletonGameObject<VFXManager>.Instance.InitGameboardAnimationEffect(GameFeedbackTextOptions.MatchFeedback_Collectible, HUDUpdate, evt.OriginatedPosition, false, sprite);
            if (go != null)
            {
                (go.MyComponent as GameBoardAnimator).InitCollectibleTrail(destination, origin);
            }
        }

        /// <summary>
        /// Hidden-object variant: the sprite is taken from SpecialId, after which SpecialId is
        /// cleared on the event that is later re-raised. The whole animation starts after
        /// evt.Delay.
        /// </summary>
        public void InitHiddenObjectTween(BoardHUDUpdateEvent evt)
        {
            System.Action HUDUpdate = new System.Action(() =>
            {
                Events.Instance.Raise(evt);
            });
            Sprite sprite = ContentManager.Instance.GetSprite(evt.SpecialId);
            Vector3 destination = _boardHUD.GetObjectiveItem(evt.Name).transform.position;
            evt.SpecialId = null;
            System.Action onAnimationComplete = new System.Action(() =>
                {
                    var go = SingletonGameObject<VFXManager>.Instance.InitGameboardAnimationEffect(GameFeedbackTextOptions.MatchFeedback_HiddenObjects, HUDUpdate, evt.OriginatedPosition, false, sprite);
                    if (go != null)
                    {
                        (go.MyComponent as GameBoardAnimator).InitHiddenTrail(destination);
                    }
                });
            StartCoroutine(DelayCall(onAnimationComplete, evt.Delay));
        }

        /// <summary>
        /// Behind-board pieces use a swoosh with no color, keyed by the event name, with the rocks
        /// trail and burst effects.
        /// </summary>
        public void InitBehindBoardPieceTween(BoardHUDUpdateEvent evt)
        {
            ObjectiveItemComponent objective = _boardHUD.GetObjectiveItem(evt.Name);

            if (objective != null)
            {
                PooledItem<Component> go = PoolingManager.Instance.GetObjectFromPool(Constants.Constants.CollectSwoosh);
                CollectSwoosh comp = go.MyComponent as CollectSwoosh;
                comp.Init(evt, BoardPieceColor.NoColor, evt.Name, evt.OriginatedPosition, objective, Constants.Constants.RocksTrailEffectName, Constants.Constants.RocksUIBurstName, true);
            }
        }

        /// <summary>
        /// Calls the action after delay seconds; with a zero or negative delay it runs as soon as
        /// the coroutine starts.
        /// </summary>
        private IEnumerator DelayCall(System.Action call, float delay)
        {
            if (delay > 0.0F)
            {
                yield return new WaitForSeconds(delay);
            }

            call();
        }

        /// <summary>
        /// The tier comes from the raw score: 3 at Tier3Score or more, 2 at Tier2Score or more,
        /// otherwise 1. The shown text is score times difficulty, so 60 at difficulty 2 displays
        /// 120.
        /// </summary>
        public void ShowScoreEffect(int score, BoardPieceColor color, Vector3 position)
        {
            int tier = 1;
            if (score >= Constants.Constants.Tier3Score)
            {
                tier = 3;
            }
            else if(score >= Constants.Constants.Tier2Score)
            {
                tier = 2;
            }

            string text = (score * CurrentSession.Difficulty).ToString();

            // Non-regular colors are replaced by a random board color for the text.
            if (!BoardPieceUtilities.IsRegularColor(color))
            {
                color = BoardPieceUtilities.SpawnRandomColor(CurrentBoard.BoardColorCumulativeProb);
            }

            SingletonGameObject<VFXManager>.Instance.InitScoringTextEffect(text, color, position, tier);
        }

        /// <summary>
        /// Shuffles shufflable, uncaged pieces in the visible window until no moved piece sits in a
        /// match and MatchSolver finds a move. Returns false if one piece cannot be placed without
        /// a match, or when the passes run out, which also sets InSolvable.
        /// </summary>
        public bool ShuffleBoard(bool withAnimation, System.Action OnAnimationComplete = null)
        {
            int failureCount = 0;
            int minRow = CurrentBoard.CurrentVisibleArea.MinRow, maxRow = CurrentBoard.CurrentVisibleArea.MaxRow;
            int minCol = CurrentBoard.CurrentVisibleArea.MinColumn, maxCol = CurrentBoard.CurrentVisibleArea.MaxColumn;

            List<BoardBaseObject> shufflablePieces = new List<BoardBaseObject>();
            // Collected from the highest row and column down.
            for (int i = maxRow; i >= minRow; i--)
            {
                for (int j = maxCol; j >= minCol; j--)
                {
                    Slot slot = CurrentBoard.GetSlot(i, j);
                    BoardBaseObject piece = CurrentBoard.GetPiece(i, j);
                    if (slot == null || piece == null || !BoardPieceUtilities.IsShufflable(piece.Info.Type) || piece.IsCaged)
                    {
                        continue;
                    }

                    shufflablePieces.Add(piece);
                }
            }

            int index = shufflablePieces.Count;
            do
            {
                // The counter is checked at the top of each pass, so at most
                // BoardShuffleFailureCount - 1 passes run before giving up.
                ++failureCount;

                if (failureCount == Constants.Constants.BoardShuffleFailureCount)
                {
                    InSolvable = true;
                    return false;
                }

                // Fisher-Yates style: piece i swaps cells with a random piece at index 0 to i,
                // undoing the swap if either piece then sits in a match. The list order never
                // changes; only board cells move. With fewer than two pieces no swap happens.
                for (int i = index - 1; i >= 1; i--)
                {
                    BoardBaseObject temp = shufflablePieces[i];
                    int failure = 0;
                    while (true)
                    {
                        // Once PieceRandomizeFailureCount swaps for one piece have all been
                        // undone, the shuffle ends without setting InSolvable.
                        if (++failure > Constants.Constants.PieceRandomizeFailureCount)
                        {
                            DebugLog.LogWarning("Cannot shuffle without creating matches");
                            return false;
                        }
                        BoardBaseObject target = shufflablePieces[RandomNumberManager.Instance.Range(0, i + 1)];
                        CurrentBoard.Swap(temp, target);

                        if (MatchSolver.GetMatches(CurrentBoard, temp) != null || MatchSolver.GetMatches(CurrentBoard, target) != null)
                        {
                            CurrentBoard.Swap(temp, target);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            while (MatchSolver.GetRandomMove(CurrentBoard) == null);

            // Without animation only the board model changes; InitCurrentBoard lays pieces out
            // afterwards.
            if (!withAnimation)
            {
                return true;
            }

            // Maps each piece to its new slot for the shuffle animation, which calls
            // OnAnimationComplete.
            Dictionary<BoardBaseObject, Slot> dict = new Dictionary<BoardBaseObject, Slot>();
            foreach (BoardBaseObject bo in shufflablePieces)
            {
                if (bo == null)
                {
                    continue;
                }

                Slot slot = CurrentBoard.GetSlot(bo.Info.Row, bo.Info.Column);
                dict.Add(bo, slot);
            }

            SingletonGameObject<VFXManager>.Instance.InitGameboardAnimationEffect(GameFeedbackTextOptions.MatchFeedback_Shuffle);
            SingletonGameObject<VFXManager>.Instance.InitShuffleWindStorm(); 
            StartCoroutine(SingletonGameObject<VFXManager>.Instance.ShufflePieces(dict, OnAnimationComplete));

            return true;
        }

        /// <summary>
        /// Moves the root by a relative offset; the duration is ScrollingDurationPerGrid times
        /// BoardDistance whatever the offset's length.
        /// </summary>
        private void ScrollBoardPantheon(Vector3 scrollOffset, System.Action OnComplete = null)
        {

            Vector3 nextPosition = _boardObject.position;
            nextPosition += scrollOffset;
            float scrollTime = Constants.Constants.ScrollingDurationPerGrid * Constants.Constants.BoardDistance;

            SingletonGameObject<VFXManager>.Instance.ScrollTo(_boardObject.gameObject, nextPosition, scrollTime, OnComplete);
        }

        /// <summary>
        /// MoveBoard may lower the count through the reference to what the board can actually move;
        /// the root moves the opposite way by that many cells. Example: asking for 3 to the Right
        /// when 2 are possible moves x by -2 times Right's column offset. False means no scroll and
        /// onComplete is not called.
        /// </summary>
        public bool ScrollBoard(Side direction, int moveCount, System.Action onComplete = null)
        {
            int index = moveCount;
            if (CurrentBoard.MoveBoard(direction, ref index))
            {
                Vector3 position = Vector3.zero;

                position.x = -index * GravityUtils.OffsetCol(direction);
                position.y = -index * GravityUtils.OffsetRow(direction);
                ScrollBoardPantheon(position, onComplete);
                return true;
            }

            return false;
        }

        /// <summary>
        /// New objectives load only when the scroll actually starts.
        /// </summary>
        public bool ScrollBoardToNextObjective(System.Action OnComplete = null)
        {
            if (ScrollBoard(CurrentSession.ScrollingDirection, 
                            CurrentSession.ScrollingCount, 
                            OnComplete))
            {
                CurrentSession.LoadNewObjectives();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Advances CurrentBoard and the session to the next board and pans the root one
        /// BoardDistance. The HUD index is one-based and updated through the scroll's completion
        /// callback: leaving board 0 shows 2. Returns false on the last board.
        /// </summary>
        public bool ScrollToNextBoard(System.Action OnComplete = null)
        {
            int currentIdx = _allBoards.FindIndex(x => x.Equals(CurrentBoard));
            if (currentIdx < _allBoards.Count - 1)
            {
                CurrentBoard = _allBoards[currentIdx + 1];
                CurrentSession.LoadNextBoard();
                // += on a null delegate yields just the new handler, so this works without a
                // caller callback.
                OnComplete += () => UpdateBoardIdx(currentIdx + 2);

                Vector3 offsetMoved = new Vector3(Constants.Constants.BoardDistance * GravityUtils.OffsetCol(CurrentSession.ScrollingDirection), Constants.Constants.BoardDistance * GravityUtils.OffsetRow(CurrentSession.ScrollingDirection));
                Vector3 nextPosition = _boardObject.position;
                nextPosition -= offsetMoved;

                ScrollBoardPantheon(-offsetMoved, OnComplete);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the HUD at the board count and, each frame, compares the distance travelled from
        /// the start with the distance to the next checkpoint, lowering the index when it is
        /// passed. With 3 boards the HUD shows 3, then 2, then 1.
        /// </summary>
        private IEnumerator UpdateCurrentBoardIdx(List<Vector3> checkPoints)
        {
            int currentIdx = _allBoards.Count;
            UpdateBoardIdx(currentIdx);

            Vector3 startPosition = _boardObject.position;
            // The checkpoint index is the board count minus the current HUD index, so index 3 of 3
            // uses checkpoint 0.
            Vector3 currentCheckpoint = checkPoints[_allBoards.Count - currentIdx];
            while (currentIdx != 1)
            {
                float distance = (_boardObject.position - startPosition).magnitude;
                float checkpointDistance = (currentCheckpoint - startPosition).magnitude;

                if (distance >= checkpointDistance)
                {
                    --currentIdx;
                    UpdateBoardIdx(currentIdx);

                    if (currentIdx == 1) yield break;

                    currentCheckpoint = checkPoints[_allBoards.Count - currentIdx];
                }

                yield return null;
            }
        }

        /// <summary>
        /// Indexes of 0 or below are not sent.
        /// </summary>
        private void UpdateBoardIdx(int idx)
        {
            if (idx <= 0) return;

            Events.Instance.Raise(new BoardHUDUpdateEvent
            {
                Event = BoardHUDUpdateEvent.UpdateEvent.UPDATE_CURRENT_BOARD_IDX,
                CurrentBoardIndex = idx
            });
        }

        /// <summary>
        /// Destroys every board of a multi-board level, otherwise the current board if any, and
        /// drops the root reference so the next layout finds and zeroes the root again.
        /// </summary>
        private void DestroyBoardObjects()
        {
            if(_allBoards == null)
            {
                CurrentBoard?.DestroyBoard();
            }
            else
            {
                foreach(var b in _allBoards)
                {
                    b.DestroyBoard();
                }

                _allBoards = null;
            }

            _boardObject = null;
        }

        /// <summary>
        /// Tears down a session in a set order: stop the recorder if the level was not won, move
        /// the state machine to End, destroy boards, session and recorder, stop coroutines and
        /// remove the setup listeners.
        /// </summary>
        private void CleanUpBoardScene()
        {
            if (CurrentSession != null && !CurrentSession.IsLevelSucceed)
            {
                GameRecorder.StopRecording(false);
            }

            // The machine is moved to End before being dropped, unless it is already there.
            if (_stateMachine != null && _stateMachine.currentState.GetType() != typeof(End))
            {
                _stateMachine.changeState<End>();
            }

            _stateMachine = null;

            DestroyBoardObjects();
            CurrentSession?.OnDestroy();
            CurrentSession = null;
            GameRecorder?.OnDestory();
            GameRecorder = null;

            // Stops every coroutine started on this object, including hints, idle texts, scrolling
            // checkpoints and pending replacements.
            StopAllCoroutines();
            _moveCheckingRoutine = null;
            _gravityHintRoutine = null;
            Events.Instance.RemoveListener<SessionEvent>(OnChangeSession);
            Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
            Events.Instance.RemoveListener<BoardStateEvent>(OnBoardStateEvent);
            Events.Instance.RemoveListener<ApplicationRestartEvent>(HandleApplicationRestart);
        }

        /// <summary>
        /// Rebuilds the session on the same object: cleanup, fresh setup, the one-shot top-screen
        /// listener added again, then RestartEvent.
        /// </summary>
        public void RestartBoard()
        {
            for(int i = 0; i < CurrentBoard.RowCount; ++i)
            {
                for(int j = 0; j < CurrentBoard.ColCount; ++j)
                {
                    Slot slot = CurrentBoard.GetSlot(i, j);
                    if(slot == null)
                    {
                        continue;
                    }                    
                }
            }

            CleanUpBoardScene();
            SetupBoardScene();

            Events.Instance.AddListener<TopScreenLoadedEvent>(OnTopScreenLoaded);
            Events.Instance.Raise(new RestartEvent());
        }

        /// <summary>
        /// In the editor this fully unloads the board scene and its content; in play it ends the
        /// state machine and cleans up but does not unload the scene here.
        /// </summary>
        public void QuitBoard()
        {
            if (LevelEditorManager.IsEditMode)
            {
                CleanUpBoardScene();
                SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.StopPausedMusic();
                LevelTestManager.Instance.Reset();
                SingletonGameObject<AudioManager>.Instance.StopAllSounds();
                GameCanvas.Instance.RemoveChildFromHUD("BoardHUD");
                SceneManager.UnloadScene("BoardScene");
                ContentManager.Instance.UnloadBoardElements();
                Events.Instance.Raise(new BoardSceneUnloadedEvent());
            }
            else
            {
                // Reaching End first means CleanUpBoardScene's own End check finds nothing to
                // change.
                if (_stateMachine != null && _stateMachine.currentState.GetType() != typeof(End))
                {
                    _stateMachine.changeState<End>();
                }

                CleanUpBoardScene();
                SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.StopPausedMusic();
            }
        }

        /// <summary>
        /// Switches difficulty before the rebuild reads the level profile.
        /// </summary>
        public void RestartToDifficulty(int difficulty)
        {
            SingletonGameObject<LevelManager>.Instance.SwitchDifficultyTo(difficulty);
            RestartBoard();
        }

        /// <summary>
        /// Editor only.
        /// </summary>
        public void ToggleLevelStats()
        {
            if (!LevelEditorManager.IsEditMode)
            {
                return;
            }

            LevelTestManager.Instance.ShowStats = !LevelTestManager.Instance.ShowStats;
        }

        private void OnChangeSession(SessionEvent msg)
        {
            // Moves are added before the state check.
            CurrentSession.Moves += msg.AddMove;
            if(_stateMachine.currentState.GetType() == typeof(Fail))
            {
                //There are chances that within the next stable step the move count keeps going and restores level failure. So plug an extra move..
                _stateMachine.changeState<Stable>();
            }
            
        }

        /// <summary>
        /// Only the two custom-hint events are handled; the settings take effect the next time
        /// CheckMoves runs.
        /// </summary>
        private void OnSequenceEvent(SequenceEvent msg)
        {
            switch(msg.Event)
            {
                case SequenceEvent.EventType.SEQUENCE_ITEM_SET_CUSTOM_MOVE_HINT:
                {
                    // Setting a custom hint also bypasses the hint wait so it shows without delay.
                    _customMoveHint = new BoardMoveData(msg.CustomHintMoversList,
                                                        msg.CustomHintMoveSidesList,
                                                        msg.CustomHintReceiversList);
                    _highlightHintMovers = msg.HighlightHintMovers;
                    _highlightHintReceivers = msg.HighlightHintReceivers;
                    _bypassHintingWaitDuration = true;
                    break;
                }
                case SequenceEvent.EventType.SEQUENCE_ITEM_CLEAR_CUSTOM_MOVE_HINT:
                {
                    _customMoveHint = null;
                    _highlightHintMovers = false;
                    _highlightHintReceivers = false;
                    _bypassHintingWaitDuration = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Starts recording on a state change out of Init while not already recording, tagging it
        /// with the editor marker or client version, the level, difficulty and board seed.
        /// </summary>
        private void OnBoardStateEvent(BoardStateEvent msg)
        {
            if (msg.Event == BoardStateEvent.StateEvent.STATE_CHANGED && !GameRecorder.IsRecording())
            {
                if (msg.PreviousStateType == typeof(Init))
                {
                    GameRecorder.StartRecording(LevelEditorManager.IsEditMode ? "Editor" : GameManager.Instance.ClientDisplayVersion,
                                                         _level.LevelID.ToString(), _level.DifficultyID.ToString(), "0",
                                                         RandomNumberManager.Instance.CurrentBoardSessionSeed.ToString(), false);

                    // Prelevel boosters ran before recording could start, so they are recorded
                    // now.
                    if (_prelevelBoostersExecuted)
                    {
                        foreach (var booster in PrelevelBoosters)
                        {
                            BoardManager.Instance.GameRecorder.RecordBooster(booster, false, 0, 0, 0, 0, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up and stops the music when the application restarts.
        /// </summary>
        private void HandleApplicationRestart(ApplicationRestartEvent msg)
        {
            CleanUpBoardScene();
            SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.StopMusic(0, true);
        }

        /// <summary>
        /// Opens an error popup whose Quit button calls QuitBoard; in the editor it also closes the
        /// popup first.
        /// </summary>
        private void OnBoardSessionFailed(string errorMessage)
        {
            ErrorPopupController errorPopup = UIManager.Instance.OpenPopup<ErrorPopupController>(null, false);
            System.Action quitCallback;

            if (LevelEditorManager.IsEditMode)
            {
                quitCallback = () =>
                {
                    UIManager.Instance.ClosePopup(errorPopup);
                    QuitBoard();
                };
            }
            else
            {
                quitCallback = () =>
                {
                    QuitBoard();
                };
            }
            
            errorPopup.Init(errorMessage, "Quit", quitCallback);
        }

        /// <summary>
        /// Null when the HUD has no button for this booster.
        /// </summary>
        public GameObject GetBoosterButton(BoosterType type)
        {
           BoosterButtonComponent button = _boardHUD.GetBoosterButtonComponent(type);
            if(button != null)
            {
                return button.gameObject;
            }

            return null;
        }

        /// <summary>
        /// Plays tracks from the shuffling list back to back, drawing once more if the draw equals
        /// the track that just ended, and passing itself as the completion callback.
        /// </summary>
        private void PlayNextMusicTrack(AudioIdentifier id)
        {
            AudioIdentifier nextTrack = _boardMusic.GetNextItem();
            if (nextTrack == id)
            {
                nextTrack = _boardMusic.GetNextItem();
            }

            SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.Play(nextTrack, false, PlayNextMusicTrack);
        }

        /// <summary>
        /// Fires the charged passive power on a random visible gem that is neither an objective nor
        /// caged. Returns false when the power is disabled or not charged; true otherwise,
        /// including when usage was paused or no target was found.
        /// </summary>
        public bool UsePassivePowerUp(System.Action onBoosterUsed)
        {
            if (!CharacterManager.Instance.IsPassivePowerupEnabled || !_boardHUD.IsPowerCharged)
            {
                return false;
            }

            if(PauseNextPassivePowerupUsage)
            {
                PauseNextPassivePowerupUsage = false;
                // The pending call is captured with its callback; ResumeLastPassivePowerUpUsage
                // runs it later, and it re-checks the charge when it does.
                _savedPowerUpUsage = () => { UsePassivePowerUp(onBoosterUsed); };
                Events.Instance.Raise(new PassivePowerUpPausedEvent());
                return true;
            }

            Events.Instance.Raise(new PowerupTargetSelectedEvent(false));

            //Replace one of the ordinary tiles (not only colour breakers).This transformation should happen sequentially, not concurrently
            BoosterType pType = _boardHUD.CurrentAbilityButton.GetBooster();

            List<BoardBaseObject> allRegular = CurrentBoard.FindAllVisiblePieces(BoardPieceType.Gem);
            BoardBaseObject target = null;
            // Candidates are removed as they are tried, and an empty list breaks out with a null
            // target before the loop condition reads it.
            do
            {
                target = null;

                if (allRegular.Count == 0)
                {
                    break;
                }

                target = allRegular[RandomNumberManager.Instance.Range(0, allRegular.Count)];
                allRegular.Remove(target);
            }
            while (CurrentSession.IsObjective(target.ContentID) || target.IsCaged);

            // With no target the callback runs at once so the caller can continue.
            if (target == null)
            {
                DebugLog.LogWarning("Cannot find a regluar non-objective piece to replace with passive runner powerups, skip");
                onBoosterUsed.Invoke();
            }
            else
            {
                CreatePassivePowerUpPiece(target, pType, onBoosterUsed);
            }

            return true;
        }

        /// <summary>
        /// Runs the saved call once and clears it; with nothing saved it does nothing.
        /// </summary>
        public void ResumeLastPassivePowerUpUsage()
        {
            if(_savedPowerUpUsage != null)
            {
                _savedPowerUpUsage();
                _savedPowerUpUsage = null;
            }
        }

        /// <summary>
        /// Builds the replacement first, then flies a trail from the ability button and swaps it in
        /// after the trail duration through ReplacePiece, which calls onComplete after that delay.
        /// </summary>
        private void CreatePassivePowerUpPiece(BoardBaseObject oldPiece, BoosterType newBoosterType, System.Action onComplete)
        {
            BoardBaseObject replacer;
            BoardPieceInfo newPieceInfo;
            // Boosters other than the color breaker become on-board booster pieces keeping the old
            // color; the color breaker becomes a rainbow MatchFive piece.
            if (newBoosterType != BoosterType.COLOR_BREAKER)
            {   
                newPieceInfo = new BoardPieceInfo(oldPiece.Info.Row, oldPiece.Info.Column, 1, BoardPieceType.Booster, oldPiece.Info.Color, false, true);
                replacer = CreateBoosterPiece(newBoosterType, newPieceInfo, true);
                (replacer as BoosterObject).IsOnBoardPiece = true;
                (replacer as BoosterObject).Type = newBoosterType;
            }
            else
            {
                newPieceInfo = new BoardPieceInfo(oldPiece.Info.Row, oldPiece.Info.Column, 1, BoardPieceType.MatchFive, BoardPieceColor.Rainbow, true, true);
                replacer = CreatePiece(newPieceInfo);
            }


            SingletonGameObject<VFXManager>.Instance.InitPostLevelWinTrail(_boardHUD.CurrentAbilityButton.transform.position, oldPiece.CachedTransform.position);

            float delay = Constants.Constants.PostLevelTrailDuration;
            BoardBaseObject newObj = replacer;
            // The prebuilt replacer is passed in so ReplacePiece does not create a second piece.
            ReplacePiece(oldPiece, newPieceInfo, false, new Vector3(), delay, newObj, onComplete);
        }

        public void ClearFreeBooster()
        {
            _boardHUD.ClearFreeBooster();
        }
     }

}
