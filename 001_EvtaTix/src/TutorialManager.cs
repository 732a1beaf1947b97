/*
 * Drives three tutorial flows from the global Events bus: board tutorials for the current level,
 * map-screen tutorials for the current puzzle, and idle-mode tutorials in four stages. Completed
 * ids fetched from the server after login fill _completedTutorials, and SetFinishedTuts appends
 * each new id and sends the whole list back. Board tutorials are built at level start, the first
 * is loaded when the board leaves init, and each completion chains to its next one either
 * immediately or on the next stable board. Idle stages store negative markers in the same list (-n
 * started, -10n complete), which lets an unfinished stage be resumed when the map HUD panel loads.
 * MapScreenTutorial and IdleTutorial report back through the public Handle methods.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using EvtaTix.Match.Core;

using TorneVik.Common;
using TorneVik.Client.Services;
using Pantheon.Common.Modules.Tutorials;

public class TutorialManager
{
    private const string TUTORIAL_PREFIX = "Tutorial";
    /// <summary>
    /// Resource names passed to Resources.Load: the camera prefab instantiated for board tutorials,
    /// and the arrow and hand prefabs handed to map and idle tutorials.
    /// </summary>
    private const string CAMERA_NAME = "TutorialCamera";
    private const string ARROW_UI_NAME = "FTUE_Arrow";
    private const string IDLE_HAND_UI_NAME = "FTUE_Hand";

    /// <summary>
    /// Negative markers stored among completed tutorial ids: stage n started is -n and stage n
    /// complete is -10n, e.g. stage 3 is -3 and -30.
    /// </summary>
    private enum StageIndex
    {
        stage1 = -1,
        stage2 = -2,
        stage3 = -3,
        stage4 = -4,
        stage1Complete = -10,
        stage2Complete = -20,
        stage3Complete = -30,
        stage4Complete = -40,
    }

    /// <summary>
    /// Selects which marker SetStageTracker writes, -n or -10n.
    /// </summary>
    private enum TrackerStage
    {
        stageStarted,
        stageCompleted,
    }

    /// <summary>
    /// The one active board tutorial; LoadTutorial refuses to start another while it is set, and
    /// RegisterCompletedTutorial clears it.
    /// </summary>
    public Tutorial CurrentTutorial { get; private set; }

    private const string START_TUT_NUM = "01";

    private List<Tutorial> _tutorialsForCurrentLevel;
    private List<MapScreenTutorial> _mapTutorialsAfterCurrentLevel;
    private List<IdleTutorial> _idleTutorialsForCurrentStage;
    /// <summary>
    /// Board tutorial queued to start on the next BoardStabledEvt; 0 means nothing is queued.
    /// </summary>
    private int _nextTutorialId;
    private Camera _tutorialCamera;
    /// <summary>
    /// Board tutorial ids finished in this session, checked by LoadTutorial. This is kept apart
    /// from _completedTutorials, which mirrors the server list.
    /// </summary>
    private List<int> _completedBoardTut;
    /// <summary>
    /// Mirrors the server's completed list: level ids whose board chain ended, map and idle
    /// tutorial ids, and the negative stage markers. SetFinishedTuts sends it back in full.
    /// </summary>
    private List<int> _completedTutorials;
    private MapHUD _mapHud;
    private GameObject _arrowPrefab;
    private GameObject _idleHandPrefab;

    /// <summary>
    /// Runner id from the last unlock, read later by ListenForChestClosed.
    /// </summary>
    private string _justUnlockedRunner;

    /// <summary>
    /// These hold a tutorial's exclusion vectors while LimitScarabSelection is on, and reset to
    /// (-1,-1) in CleanupScarabLimit.
    /// </summary>
    public Vector2 ExclusionRows { get; private set; }
    public Vector2 ExclusionCols { get; private set; }
    public bool LimitScarabSelection { get; private set; }

    public bool CanShowPreLevelPopup { get; set; }

    private bool _enabled = true; // ignore tutorial stuff if there isn't tuts in the level.

    /// <summary>
    /// Board tutorial deferred because the offline notice popup was open when the board became
    /// ready. A value of -1 means none.
    /// </summary>
    private int _offlineResumeTutId = -1;
    private int _currentIdleTutStage;
    /// <summary>
    /// Stage data chosen by LoadIdleTutByStage; SetStageTracker finds its position in allData to
    /// rebuild the stage number.
    /// </summary>
    private IdleTutorialStageData _currentIdleStageData;

    public TutorialManager()
	{
        Init();
	}

    /// <summary>
    /// Resets the lists and the board tutorial state, loads the prefabs, starts the login wait that
    /// fetches completed tutorials, and subscribes to events; DebugEnable(true) runs it again.
    /// </summary>
    private void Init()
    {
        _completedBoardTut = new List<int>();
        _tutorialsForCurrentLevel = new List<Tutorial>();
        _mapTutorialsAfterCurrentLevel = new List<MapScreenTutorial>();
        _idleTutorialsForCurrentStage = new List<IdleTutorial>();
        _completedTutorials = new List<int>();
        CanShowPreLevelPopup = true;
        CurrentTutorial = null;
        _nextTutorialId = 0;

        _arrowPrefab = (GameObject)Resources.Load(ARROW_UI_NAME);
        _idleHandPrefab = (GameObject)Resources.Load(IDLE_HAND_UI_NAME);

        // Started on GameManager because this plain class is not a MonoBehaviour and cannot run
        // coroutines itself.
        GameManager.Instance.StartCoroutine(Init_Routine());

        AddListeners();
    }

    /// <summary>
    /// Each subscription here is undone in RemoveListeners. Handlers added later at runtime
    /// (ListenForChestClosed, ListenForChestClosedCharacterUpgraded, WaitForMapScreen) are managed
    /// by the methods that add them.
    /// </summary>
    private void AddListeners()
    {
        Events.Instance.AddListener<LevelEvent>(HandleLevelEvent);
        Events.Instance.AddListener<BoardStateEvent>(OnBoardReady);
        Events.Instance.AddListener<BoardStabledEvt>(OnBoardStabled);
        Events.Instance.AddListener<TutorialCompletedEvt>(HandleTutorialCompleteEvent);
        Events.Instance.AddListener<SceneTypeLoadEvent>(SceneLoaded);
        Events.Instance.AddListener<RewardsController.ClosedEvent>(TokenUnlocked);
        Events.Instance.AddListener<IdleRunner.UnlockedEvent>(IdleCharacterUnlocked);
        Events.Instance.AddListener<MapHudPanelLoadedEvent>(MapHudPanelLoaded);
        Events.Instance.AddListener<IdleRunner.UnclaimedLevelEvent>(CharacterUpgraded);
        Events.Instance.AddListener<MapHUD.PanelChangedEvent>(OnLeaveIdleMode);
        Events.Instance.AddListener<IdleChest.ResetEvent>(TempleRunEnded);
        Events.Instance.AddListener<PopupEvent>(HandlePopupEvent);
    }

    private void RemoveListeners()
    {
        Events.Instance.RemoveListener<LevelEvent>(HandleLevelEvent);
        Events.Instance.RemoveListener<BoardStateEvent>(OnBoardReady);
        Events.Instance.RemoveListener<BoardStabledEvt>(OnBoardStabled);
        Events.Instance.RemoveListener<TutorialCompletedEvt>(HandleTutorialCompleteEvent);
        Events.Instance.RemoveListener<SceneTypeLoadEvent>(SceneLoaded);
        Events.Instance.RemoveListener<RewardsController.ClosedEvent>(TokenUnlocked);
        Events.Instance.RemoveListener<IdleRunner.UnlockedEvent>(IdleCharacterUnlocked);
        Events.Instance.RemoveListener<MapHudPanelLoadedEvent>(MapHudPanelLoaded);
        Events.Instance.RemoveListener<IdleRunner.UnclaimedLevelEvent>(CharacterUpgraded);
        Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(OnLeaveIdleMode);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(TempleRunEnded);
        Events.Instance.RemoveListener<PopupEvent>(HandlePopupEvent);
    }

    public void DebugEnable (bool active)
    {
        // Turning off passes any active tutorial, stops event handling and pops a scrim layer;
        // turning on reinitializes from scratch.
        if (active)
        {
            Init();
        }
        else
        {
            if (CurrentTutorial != null)
            {
               CurrentTutorial.PassTutorial();
            }

            _enabled = false;
            RemoveListeners();
            SingletonGameObject<ScrimController>.Instance.PopScrimLayer();
        }
    }

   

    private void HandlePopupEvent (PopupEvent e)
    {
        // Only the closing of the offline notice popup matters here. The id is reset to -1 after
        // loading so the deferred tutorial starts once.
        if (e.PopupController.GetType() == typeof(OfflineNoticePopupController) && e.Type == PopupEvent.EventType.ClosePopup)
        {
            if (_offlineResumeTutId > 0)
            {
                LoadTutorial(_offlineResumeTutId);
                _offlineResumeTutId = -1;
            }
        }
    }

    private IEnumerator Init_Routine()
    {
        // Completed tutorials come from the server, so the request waits until the user service
        // reports a login.
        yield return new WaitUntil(() =>
        {
            return Singleton<UserService>.Instance.IsLoggedIn;
        });

        UpdateCompleteTutorials();

    }

    private void UpdateCompleteTutorials()
    {
        GameManager.Instance.RequestManager.GetFinishedTutorial((data) =>
        {
            if (data.TutorialsCompleted != null)
            { 
                // Server ids arrive as strings and are parsed to ints; a null list leaves the
                // current list as it was.
                _completedTutorials = data.TutorialsCompleted.ConvertAll(new System.Converter<string, int>(int.Parse));
            }
        });
    }

    private void RegisterCompletedTutorial(int tutorialID)
    {
        // Only the active tutorial's id is accepted; any other id is logged and ignored.
        if (CurrentTutorial.TutorialId != tutorialID)
        {
            Debug.LogError("only currently active tutorial can be completed.");
            return;
        }

        _completedBoardTut.Add(tutorialID);

        _tutorialsForCurrentLevel.Remove(CurrentTutorial);
        // Clearing CurrentTutorial is what lets the next LoadTutorial call proceed.
        CurrentTutorial = null;
    }

    private void CleanupScarabLimit()
    {
        // Drops the scarab restriction left by the previous tutorial before the new one applies
        // its own.
        if (LimitScarabSelection)
        {
            LimitScarabSelection = false;
            ExclusionRows = new Vector2(-1,-1);
            ExclusionCols = new Vector2(-1,-1);
        }
    }
    
    /// <summary>
    /// Starts a board tutorial by id from the current level's list. It refuses when one is already
    /// active or the id already finished in this session. It then applies the tutorial's scarab
    /// limits and raises TutorialStartedEvt.
    /// </summary>
    private void LoadTutorial(int tutorialID)
    {
        if (CurrentTutorial != null)
        {
            Debug.LogErrorFormat("Can't load tutorial {0} when there is an active one.", tutorialID);
            return;
        }

        if (_completedBoardTut.Contains(tutorialID))
        {
            Debug.LogErrorFormat("Requested tutorial {0} is already completed.", tutorialID);
            return;
        }

        CleanupScarabLimit();
        _tutorialCamera.enabled = true;

        CurrentTutorial = _tutorialsForCurrentLevel.Find((tut)=> { return tut.TutorialId == tutorialID; });
        if (CurrentTutorial == null)
        {
            Debug.LogErrorFormat("Can not find tutorial with id: {0} ", tutorialID);
            return;
        }

        CurrentTutorial.Begin();

        // A negative x means no limit on that axis. Either axis being set turns
        // LimitScarabSelection on.
        if (CurrentTutorial.ScarabExclusionRows.x >= 0)
        {
            LimitScarabSelection = true;
            ExclusionRows = CurrentTutorial.ScarabExclusionRows;
        }

        if (CurrentTutorial.ScarabExclusionCols.x >= 0)
        {
            LimitScarabSelection = true;
            ExclusionCols = CurrentTutorial.ScarabExclusionCols; 
        }

        Events.Instance.Raise(new TutorialStartedEvt() { startedTutorial = CurrentTutorial });
    }

    private void HandleLevelEvent(LevelEvent evt)
    {
        // On level start the board tutorial list is rebuilt from the level's data; a level with no
        // tutorials sets _enabled false so OnBoardReady and OnBoardStabled do nothing.
        if (evt.Type == LevelEvent.EventType.Start)
        {
            _tutorialsForCurrentLevel.Clear();
            List<TutorialData> tuts = SingletonGameObject<LevelManager>.Instance.AllLevelInfos.Tutorials;
            if (tuts.Count > 0)
            {
                // The camera is instantiated on the first level that has tutorials and reused
                // after that.
                if (_tutorialCamera == null)
                {
                    GameObject camGO = (GameObject)GameObject.Instantiate(Resources.Load(CAMERA_NAME));
                    _tutorialCamera = camGO.GetComponent<Camera>();
                }

                _enabled = true;
                foreach (TutorialData data in tuts)
                {
                   _tutorialsForCurrentLevel.Add(new Tutorial(data, _tutorialCamera));
                }
            }
            else
            {
                _enabled = false;
            }
        }
    }

    /// <summary>
    /// Queues a MapScreenTutorial for each map tutorial whose id is not in _completedTutorials,
    /// finding the MapHUD the first time it is needed. SceneLoaded clears the list before this
    /// runs.
    /// </summary>
    private void GetMapTuts(List<MapTutorialData> mapTutorials)
    {
        if (mapTutorials == null)
        {
            Debug.LogError("map tutorials are null. they shouldn't be.");
            return;
        }

        List<MapTutorialData> tuts = mapTutorials;
        if (tuts.Count > 0)
        {
                foreach (MapTutorialData data in tuts)
                {
                    if (!_completedTutorials.Contains(data.MapTutorialId))
                    {
                        if (_mapHud == null)
                        {
                            _mapHud = GameObject.FindObjectOfType<MapHUD>();
                        } 
                            var mapTut = new MapScreenTutorial(data, this, _mapHud, _arrowPrefab);
                            _mapTutorialsAfterCurrentLevel.Add(mapTut);
                    }
                }
        }
    }

    /// <summary>
    /// Looks up level data by the id parsed from the puzzle name and passes its map tutorials, if
    /// there are any, to GetMapTuts.
    /// </summary>
    private void ReadMapTuts(int locationId)
    {
        LevelData data = GameManager.Instance.LevelDataManager.GetDataById(locationId);
        {
            if (data == null)
            {
                Debug.LogError("Could not find map tut data with id: " + locationId);
                return;
            }

            if (data.LevelProfile.MapTutorials.Count == 0)
            {
                return;
            }

            GetMapTuts(data.LevelProfile.MapTutorials);

        }
    }

    private void OnBoardReady(BoardStateEvent evt)
    {
        // When the board leaves its init state, a level whose id is not yet in the completed list
        // starts its first tutorial.
        if (evt.Event == BoardStateEvent.StateEvent.LEAVING_INIT && _enabled)
        {
            int levelId = BoardManager.Instance.CurrentSession.LevelId;

            if (!_completedTutorials.Contains(levelId))
            {
                // The first tutorial's id is the level id followed by "01", e.g. level 12 gives
                // 1201.
                int tutorialId = int.Parse(levelId + START_TUT_NUM);
                // While the offline notice popup is showing, the id is stored and HandlePopupEvent
                // loads it when that popup closes.
                if (!SingletonGameObject<UIManager>.Instance.IsPopupActive<OfflineNoticePopupController>())
                {
                    LoadTutorial(tutorialId);
                }
                else
                {
                    _offlineResumeTutId = tutorialId;
                }
            }
        }
    }

    private void OnBoardStabled(BoardStabledEvt e)
    {
        // Starts the queued next tutorial once the board settles, then clears the queue.
        if(_nextTutorialId != 0 && _enabled)
        {
            LoadTutorial(_nextTutorialId);
            _nextTutorialId = 0;
        }
    }

    private void HandleTutorialCompleteEvent(TutorialCompletedEvt e)
    {
        Tutorial t = e.completedTutorial;
        RegisterCompletedTutorial(t.TutorialId);

        // A booster-selection tutorial chains straight into its next one; any other pass condition
        // queues the next for OnBoardStabled.
        if (t.TutPassCondition == Tutorial.PassCondition.SelectBooster)
        {
            if (t.NextTutorialId != 0)
            {
                LoadTutorial(t.NextTutorialId);
                _nextTutorialId = 0;
            }
        }
        //if we pass a tutorial but its not active because we surpassed it this will queue the correct tutorial 
        else if(t.NextTutorialId != 0)
        {
            _nextTutorialId = t.NextTutorialId;
        }

        // With nothing active or queued, the level's chain is over. The camera turns off and the
        // level id is saved as completed, which OnBoardReady checks on later visits.
        if (CurrentTutorial == null && _nextTutorialId == 0)
        {
            _tutorialCamera.enabled = false;

            int levelTutorialId = SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelId;
            SetFinishedTuts(levelTutorialId);
        }

    }

    private void SceneLoaded(SceneTypeLoadEvent sceneEvent)
    {
        // The map's tutorials follow the puzzle the player is on, known once the puzzle progress
        // has arrived.
        if (sceneEvent.Event == SceneTypeLoadEvent.EventType.MAP && GameManager.Instance.PuzzleProgressManager.IsInit())
        {
            _mapTutorialsAfterCurrentLevel.Clear();
            int locationIndex = GameManager.Instance.PuzzleProgressManager.GetCurrentLocationIndex();
            string locationId = GameManager.Instance.LocationDataManager.GetLocationId(locationIndex);
            int puzzleIndex = GameManager.Instance.PuzzleProgressManager.GetCurrentPuzzleIndex();
            string puzzleName = GameManager.Instance.LocationDataManager.GetPuzzleId(locationId, puzzleIndex);
            // Skips the first five characters of the puzzle id and parses the rest as the level id
            // whose map tutorials apply, so a five-character prefix followed by 42 gives 42.
            int tutSkinID = int.Parse(puzzleName.Substring(5));
            ReadMapTuts(tutSkinID);
        }
    }

    /// <summary>
    /// Called back by a MapScreenTutorial when it finishes; removes it and saves its id.
    /// </summary>
    public void HandleMapTutorialComplete(MapScreenTutorial tut)
    {
        _mapTutorialsAfterCurrentLevel.Remove(tut);
        SetFinishedTuts(tut.TutId);
    }

    /// <summary>
    /// Appends the id and sends the whole list to the server. No duplicate check is made, so a
    /// repeated call adds the id again.
    /// </summary>
    private void SetFinishedTuts(int id)
    {
        _completedTutorials.Add(id);
        GameManager.Instance.RequestManager.SetFinishedTutorial(_completedTutorials);
    }

    /// <summary>
    /// Idle Part
    /// </summary>
    public bool IsIdleTutorialShowing()
    {
        // True while any idle tutorial object is held for the stage, whether or not it has begun.
        return _idleTutorialsForCurrentStage.Count > 0;
    }

    public bool HasAllTutBeforeTempleRunFinished()
    {
        // Requires the completion markers -10, -20 and -30 for stages 1 to 3.
        return ContainStage(StageIndex.stage1Complete) &&
        ContainStage(StageIndex.stage2Complete) &&
        ContainStage(StageIndex.stage3Complete);
    }

    private bool ContainStage(StageIndex index)
    {
        return _completedTutorials.Contains((int)index);
    }

    private void MapHudPanelLoaded(MapHudPanelLoadedEvent e)
    {
        CleanCurrentIdleTuts();
        LoadIncompleteIdleTutorial();
    }

    /// <summary>
    /// Resumes an idle stage that was started but not finished. Each started marker -n becomes a
    /// key with value 0, and a later completion marker -10n fills that key, because -10n / 10 = -n.
    /// A completion marker counts only if its started marker appears earlier in the list.
    /// </summary>
    private void LoadIncompleteIdleTutorial()
    {
        int incompleteStage = 0;
        var stageReplyMap = new Dictionary<int, /*-10, -20, -30, -40*/int>();
        foreach (int tutId in _completedTutorials)
        {
            if(tutId < 0)
            {
                // Digit count of the id: e.g. -20 gives log10(20) = 1.30, floored to 1, plus 1 is
                // 2, so it is treated as a completion marker for key -2.
                double log = Mathf.Floor(Mathf.Log10(Mathf.Abs(tutId)) + 1);
                if(log == 1) // -1, -2, -3, -4
                {
                    if (!stageReplyMap.ContainsKey(tutId))
                    {
                        stageReplyMap.Add(tutId, 0); 
                    }
                }else if(log == 2 && stageReplyMap.ContainsKey(tutId / 10)) // -10, -20, -30, -40
                {
                    stageReplyMap[tutId / 10] = tutId;
                }
            }
        }

        // If several stages are open, the open key enumerated last wins.
        foreach(int tutId in stageReplyMap.Keys)
        {
            if(stageReplyMap[tutId] == 0)
            {
                incompleteStage = System.Math.Abs(tutId);
            }
        }
            
        // Closes popups, loads the stage and creates its first unfinished tutorial without
        // starting it.
        if(incompleteStage != 0)
        {
            SingletonGameObject<UIManager>.Instance.RemoveAllActivePopups();
            _currentIdleTutStage = incompleteStage;
            incompleteStage *= -1;
            LoadIdleTutByStage((StageIndex)incompleteStage);
            FindFirstAvailableIdleTutAndStart(false);
        }
    }

    private void LoadIdleTutByStage(StageIndex index)
    {
        // Negates the StageIndex to get a 1-based stage, e.g. stage3 (-3) reads allData[2]. Values
        // below 1 are ignored.
        int stageIndex = ((int)index) * -1;
        if (stageIndex < 1) return;

        CleanCurrentIdleTuts();
        // cases like from reward popup to here, cancel the touch disabler
        SingletonGameObject<ScrimController>.Instance.Reset();

        _currentIdleStageData = GameManager.Instance.GameVariables.AllIdleTutStageData.allData[stageIndex - 1];
    }

    private void SetStageTracker(TrackerStage stageStatus)
    {
        if (_currentIdleStageData == null) return;

        // Rebuilds the stage number from the data's position. For example, index 1 (stage 2)
        // writes -2 when started and -20 when completed.
        int index = System.Array.IndexOf(GameManager.Instance.GameVariables.AllIdleTutStageData.allData, _currentIdleStageData);
        switch (stageStatus)
        {
            case TrackerStage.stageStarted:
                index = (index + 1) * -1;
                break;
            case TrackerStage.stageCompleted:
                index = (index + 1) * -10;
                break;
            default:break;
        }

        SetFinishedTuts(index);
    }

    /// <summary>
    /// Find the fist uncomplete tut in current level stage and create it.
    /// if all tuts in current stage are finished mark the stage finished
    /// </summary>
    /// <param name="startAtOnce"> whether to start by default</param>
    private void FindFirstAvailableIdleTutAndStart(bool startAtOnce)
    {
        // Only the first unfinished tutorial in the stage is created. With startAtOnce it begins
        // at once unless it waits for an event.
        for(int i = 0; i < _currentIdleStageData.stageData.Length; i ++)
        {
            IdleTutorialData tutData = _currentIdleStageData.stageData[i];
            if (!_completedTutorials.Contains(tutData.IdleTutorialId))
            {
                if (_mapHud == null)
                {
                    _mapHud = GameObject.FindObjectOfType<MapHUD>();
                }
                var idleTut = new IdleTutorial(tutData, this, _mapHud, _idleHandPrefab);
                _idleTutorialsForCurrentStage.Add(idleTut);
                if (startAtOnce && !tutData.WaitForEvent)
                {
                    idleTut.BeginTutorial();
                }
                return;
            } 
        }

        // find all tuts in current stage are finished
        SetStageTracker(TrackerStage.stageCompleted);
    }

    private void SetAllTutInStageComplete(int stage)
    {
        // Marks each tutorial of a 1-based stage and then its -10n marker as finished, with one
        // server send per id.
        if (stage < 1) return;

        IdleTutorialStageData stageData = GameManager.Instance.GameVariables.AllIdleTutStageData.allData[stage - 1];
        foreach (IdleTutorialData tut in stageData.stageData)
        {
            SetFinishedTuts(tut.IdleTutorialId);
        }
        SetFinishedTuts(stage * -10);
    }
    

    /// <summary>
    /// Writes the stage's started marker before creating the first tutorial, so
    /// LoadIncompleteIdleTutorial can resume the stage if it is left unfinished.
    /// </summary>
    private void StartCurrentIdleStageTutorial()
    {
        if (_currentIdleStageData == null) return;

        SetStageTracker(TrackerStage.stageStarted);
        FindFirstAvailableIdleTutAndStart(false);
    }

    /// <summary>
    /// Called by an IdleTutorial when it is done. With loadNext it creates and starts the next
    /// unfinished tutorial, or marks the stage complete when none are left.
    /// </summary>
    public void HandleIdleTutorialComplete(IdleTutorial tut, bool loadNext = true)
    {
        _idleTutorialsForCurrentStage.Remove(tut);
        SetFinishedTuts(tut.TutId);
        if (loadNext)
        {
            FindFirstAvailableIdleTutAndStart(true);
        }
    }

    private void TokenUnlocked(RewardsController.ClosedEvent e)
    {
        // Stage 1 starts on the first rewards close after idle mode was just unlocked, unless that
        // stage is already complete; pre-level popups are held back while it runs.
        if (ContainStage(StageIndex.stage1Complete))
        {
            return;
        }

        if (SingletonGameObject<GameManager>.Instance.IdleModeManager.JustUnlocked)
        {
            if (_mapHud == null)
            {
                _mapHud = GameObject.FindObjectOfType<MapHUD>();
            }
            CanShowPreLevelPopup = false;
            LoadIdleTutByStage(StageIndex.stage1);
            StartCurrentIdleStageTutorial();
        }
    }

    private void IdleCharacterUnlocked(IdleRunner.UnlockedEvent e)
    {
        _justUnlockedRunner = e.RunnerId;

        // Runner index 0 writes marker -1 and index 1 writes -2 right away. Unless stage 2 is
        // complete, stage 2 then waits for a rewards close.
        if (SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerIndexById(_justUnlockedRunner) == 0)
        {
            SetFinishedTuts(-1);
        }
        else if (SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerIndexById(_justUnlockedRunner) == 1)
        {
            SetFinishedTuts(-2);
        }

        if (ContainStage(StageIndex.stage2Complete))
        {
            return;
        }

        Events.Instance.AddListener<RewardsController.ClosedEvent>(ListenForChestClosed);
        CanShowPreLevelPopup = false;
    }

    private void ListenForChestClosed(RewardsController.ClosedEvent e)
    {
        // Stays subscribed until a rewards close comes while the last unlocked runner has index 1;
        // only then does stage 2 start and this handler unsubscribe.
        if (SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerIndexById(_justUnlockedRunner) == 1)
        {
            LoadIdleTutByStage(StageIndex.stage2);
            StartCurrentIdleStageTutorial();
            Events.Instance.RemoveListener<RewardsController.ClosedEvent>(ListenForChestClosed);
        }
    }

    private void CharacterUpgraded(IdleRunner.UnclaimedLevelEvent e)
    {
        // Stage 3 runs once: -3 is written at once so later upgrades return here, and the stage
        // starts at the next rewards close through a one-shot handler.
        if (ContainStage(StageIndex.stage3Complete) || ContainStage(StageIndex.stage3))
        {
            return;
        }            

        SetFinishedTuts(-3);

        CanShowPreLevelPopup = false;
        Events.Instance.AddListener<RewardsController.ClosedEvent>(ListenForChestClosedCharacterUpgraded);

    }

    private void ListenForChestClosedCharacterUpgraded(RewardsController.ClosedEvent e)
    {
        Events.Instance.RemoveListener<RewardsController.ClosedEvent>(ListenForChestClosedCharacterUpgraded);
        LoadIdleTutByStage(StageIndex.stage3);
        StartCurrentIdleStageTutorial();
    }

    private void TempleRunEnded(IdleChest.ResetEvent e)
    {
        // Stage 4 is skipped if it is already started or complete, or if idle mode was just
        // unlocked.
        if (ContainStage(StageIndex.stage4Complete) || ContainStage(StageIndex.stage4) ||
            SingletonGameObject<GameManager>.Instance.IdleModeManager.JustUnlocked)
        {
            return;
        }

        // In focused idle mode stage 4 starts now. From the board scene it waits for the map HUD
        // panel, and on the map scene it starts directly.
        if (SingletonGameObject<GameManager>.Instance.IdleModeManager.Focused)
        {
            StartTempleRunEndedTut();

            // a tut already there when temple run ended GUI got changed.
            _idleTutorialsForCurrentStage[0].PassTutorial();
        }
        else if(!SingletonGameObject<GameManager>.Instance.IdleModeManager.JustUnlocked && SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.BoardScene)
        {
            Events.Instance.AddListener<MapHudPanelLoadedEvent>(WaitForMapScreen);
        }
        else if(SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.MapScene)
        {
            StartTempleRunEndedTut();
        }
    }

    private void WaitForMapScreen(MapHudPanelLoadedEvent e)
    {
        // One-shot: unsubscribes before starting stage 4.
        Events.Instance.RemoveListener<MapHudPanelLoadedEvent>(WaitForMapScreen);
        StartTempleRunEndedTut();
    }

    private void StartTempleRunEndedTut()
    {
        CanShowPreLevelPopup = false;
        LoadIdleTutByStage(StageIndex.stage4);
        StartCurrentIdleStageTutorial();
    }

    private void OnLeaveIdleMode(MapHUD.PanelChangedEvent e)
    {
        // Switching to any panel other than index 1 drops the idle tutorials and lets pre-level
        // popups show again.
        if (e.PanelIndex != 1)
        {
            CleanCurrentIdleTuts();
            CanShowPreLevelPopup = true;
        }
    }

    private void CleanCurrentIdleTuts()
    {
        // Held idle tutorials get Cleanup and the list ends empty, which MapHudPanelLoaded and
        // LoadIdleTutByStage rely on before creating new ones.
        for (int i = 0; i < _idleTutorialsForCurrentStage.Count; i++)
        {
            _idleTutorialsForCurrentStage[i].Cleanup();
            _idleTutorialsForCurrentStage.Remove(_idleTutorialsForCurrentStage[i]);
        }
        _idleTutorialsForCurrentStage.Clear();
    }
}
