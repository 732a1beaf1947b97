/*
 * Runs one idle-mode tutorial step described by an IdleTutorialData record. The constructor
 * subscribes to the events for the record's trigger condition. When one of them fires,
 * BeginTutorial drops those listeners, clears other popups and builds what the record asks for: a
 * text popup, a pointing hand, a tooltip, scrim highlights, and listeners on buttons or coin
 * clicks that finish the step. PassTutorial undoes all of this through Cleanup and then reports to
 * TutorialManager. Every highlighted object goes into one shared list, so Cleanup can take them
 * all off the scrim and unblock input in one pass.
 */
using Pantheon;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Configuration for one step. String fields are object names resolved by FindUiObjectByName, and
/// null turns that feature off. Runner index fields default to -1 for unused; otherwise they index
/// IdleModeManager.Runners.
/// </summary>
public class IdleTutorialData
{
    public int IdleTutorialId;

    /// <summary>
    /// Chooses which events Init subscribes to and, through RemoveListeners, which ones it later
    /// drops.
    /// </summary>
    public IdleTutorial.TriggerCondition TriggerCondition;
    public string ClickUiObject;
    public string HighlightObject;
    public string HandPointObject;
    /// <summary>
    /// Fractions of the pointed object's rect size, not pixels. For example, (0.5, -0.25) on a
    /// 200x80 rect moves the hand by (100, -20).
    /// </summary>
    public Vector2 HandOffset;
    public float HandRotation;
    public string TextboxLocKey;
    /// <summary>
    /// Fractions of the screen size. For example, (0.5, 0.3) on a 1920x1080 screen becomes the
    /// screen point (960, 324) before it is converted to popup space.
    /// </summary>
    public Vector2 TextboxPosition;
    /// <summary>
    /// When set, the first Clicked event finishes the step, the popup opens without a scrim, and
    /// SetupHand does not highlight.
    /// </summary>
    public bool ClickCoin;
    public string BadgeLockKey;
    public bool NoScrim;
    public bool WaitForEvent;
    /// <summary>
    /// When set, Cleanup leaves the highlighted runner on the scrim layer after the step ends.
    /// </summary>
    public bool PersistHL;
    public bool ForceContinueBtn;
    public bool LockRunBtn;
    public int ClickRunnerIndex = -1;
    public int ClickLvlUpRunnerIndex = -1;
    public int HighlightRunnerIndex = -1;
}

/// <summary>
/// One stage's step records; AllIdleTutorialStageData groups every stage.
/// </summary>
public class IdleTutorialStageData
{
    public IdleTutorialData[] stageData;
}

public class AllIdleTutorialStageData
{
    public IdleTutorialStageData[] allData;
}

public class IdleTutorial
{
    /// <summary>
    /// Copied from IdleTutorialId when the object is built.
    /// </summary>
    public int TutId { get; private set; }

    /// <summary>
    /// None subscribes to nothing, so such a step starts only when outside code calls
    /// BeginTutorial.
    /// </summary>
    public enum TriggerCondition
    {
        None,
        OnIdleScreenLoaded,
        OnStartRunning,
        OnChestFilled,
        OnChestClaimed,
        Automatic,
        OnTempleRunResult
    }
    /// <summary>
    /// Shared by every method: all branching reads from this record.
    /// </summary>
    private IdleTutorialData _data;
    private TutorialPopupController _popUp;
    private GameObject _hand;
    private GameObject _pointObject;

    private TutorialManager _tutorialManager;
    private MapHUD _mapHud;
    private GameObject _handPrefab;
    private GameObject _clickObject;
    const string IDLE_ICON_NAME = "Idle";
    const string HOME_ICON_NAME = "Home";
    const string RUN_BTN_NAME = "Run";
    const string RUN_BG_NAME = "RunBg";
    const string CHEST_NAME = "Chest";
    private GameObject _highlightRunner;
    private Tooltip _tooltip;
    /// <summary>
    /// Layout values the tooltip branch of BeginTutorial applies to the badge tooltip.
    /// </summary>
    private readonly Vector3 TOOLTIP_SCALE = new Vector3(0.7f, 0.75f, 0.75f);
    private readonly Vector2 TOOLTIP_TEXT_POSITION = new Vector2(0.0f, 2.5f);
    private readonly Vector3 TOOLTIP_POSITION = new Vector3(0.0f, 80.0f, 0.0f);

    /// <summary>
    /// Every object lifted above the scrim by HighlightElements, kept so Cleanup can put them back.
    /// </summary>
    private List<GameObject> _highlightObjects = new List<GameObject>();
    private Button _lvlUpBtn;
    private Button _selectBtn;
    /// <summary>
    /// Set only when BeginTutorial hid a runner's level-up button, so Cleanup re-shows only what it
    /// hid.
    /// </summary>
    private bool _modifiedLvlUpBtn;

    /// <summary>
    /// Init runs inside the constructor. An Automatic step therefore begins, and an already seen
    /// OnTempleRunResult step reports completion, before the constructor returns.
    /// </summary>
    public IdleTutorial(IdleTutorialData data, TutorialManager tutorialManager, MapHUD mapHud, GameObject handPrefab)
    {
        _data = data;
        _tutorialManager = tutorialManager;
        _mapHud = mapHud;
        _handPrefab = handPrefab;

        TutId = data.IdleTutorialId;
        Init();
    }

    private void Init()
    {
        // Each branch here must match a branch in RemoveListeners, or a handler stays subscribed
        // after the step ends.
        if(_data.TriggerCondition == TriggerCondition.OnIdleScreenLoaded)
        {
            Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnChestFilled)
        {
            Events.Instance.AddListener<IdleChest.RewardsPendingEvent>(ChestFilledEventHandler);
            Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedChestFilled);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnChestClaimed)
        {
            Events.Instance.AddListener<RewardsController.ClosedEvent>(RewardCollectedHandler);
            Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedChestClaimed);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnTempleRunResult)
        {
            //handle stage 1 demon monkey
            if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasSeenIdleDemonMonkeyPopup())
            {
                if(SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest.HasPendingRewards)
                {
                    Events.Instance.AddListener<IdleChestUnlockedController.ClosedEvent>(IdleChestUnlockedHandler);
                }
                else
                {
                    Events.Instance.AddListener<IdleDemonMonkeyController.ClosedEvent>(DemonMonkeyHandler);
                }
            }
            else
            {
                PassTutorial();
            }
        }

        if(_data.TriggerCondition == TriggerCondition.Automatic)
        {
            BeginTutorial();
        }
    }

    /// <summary>
    /// One-shot: it unsubscribes itself before starting the step.
    /// </summary>
    private void IdleChestUnlockedHandler(IdleChestUnlockedController.ClosedEvent e)
    {
        Events.Instance.RemoveListener<IdleChestUnlockedController.ClosedEvent>(IdleChestUnlockedHandler);
        BeginTutorial();
    }

    private void DemonMonkeyHandler(IdleDemonMonkeyController.ClosedEvent e)
    {
        Events.Instance.RemoveListener<IdleDemonMonkeyController.ClosedEvent>(DemonMonkeyHandler);
        BeginTutorial();
    }

    /// <summary>
    /// While waiting for the rewards popup to close, switching the HUD to panel 1 counts the step
    /// as passed without showing it.
    /// </summary>
    private void HandleMapHudPanelChangedChestClaimed(MapHUD.PanelChangedEvent e)
    {
        if (e.PanelIndex == 1)
        {
            PassTutorial();
        }
    }

    /// <summary>
    /// Needs no self-removal, because BeginTutorial's RemoveListeners drops both OnChestClaimed
    /// handlers.
    /// </summary>
    private void RewardCollectedHandler(RewardsController.ClosedEvent e)
    {
        BeginTutorial();
    }

    private void ChestFilledEventHandler(IdleChest.RewardsPendingEvent e)
    {
        // Rewards that fill while idle mode is not focused are picked up later by
        // HandleMapHudPanelChangedChestFilled.
        if(GameManager.Instance.IdleModeManager.Focused)
        {
            BeginTutorial();
        }
    }

    private void HandleMapHudPanelChangedChestFilled(MapHUD.PanelChangedEvent e)
    {
        // Starts the step only if rewards are still pending when the HUD reaches panel 1.
        if (e.PanelIndex == 1 && GameManager.Instance.IdleModeManager.IdleChest.HasPendingRewards)
        {
            BeginTutorial();
        }
    }

    private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
    {
        if(e.PanelIndex == 1)
        {
            BeginTutorial();
        }
    }

    /// <summary>
    /// Builds the step in a fixed order. If a required click button is inactive, the method passes
    /// the step and returns early, so no later tooltip, highlight or runner setup is done.
    /// </summary>
    public void BeginTutorial()
    {
        // prevent redundant triggering if data.waitForEvent is not used
        if(_data.TriggerCondition == TriggerCondition.OnChestFilled && ! GameManager.Instance.IdleModeManager.IdleChest.HasPendingRewards)
        {
            return;
        }
        // Unsubscribing first keeps a second trigger event, such as a later panel change, from
        // building the step again.
        RemoveListeners();
        UIManager.Instance.RemoveAllActivePopups();

        if (_data.TextboxLocKey != null)
        {
            // A null exit action means closing the popup does not finish the step; a click on the
            // target does.
            Action popupAction = null;
            // if there is no need for a popup, just jump straight to the pass tutorial action.
            if (_data.ClickUiObject == null && !_data.ClickCoin && _data.ClickRunnerIndex < 0)
            {
                popupAction = PassTutorial;
            }
            SetupPopup(popupAction);
        }

        // setup hand if needed.
        if (_data.HandPointObject != null)
        {
            SetupHand();
        }

        // The run button is set on every step, so a lock left by an earlier step is lifted unless
        // this record locks it again.
        if (_data.LockRunBtn)
        {
            _mapHud.Idle.RunButton.enabled = false;
        }
        else
        {
            _mapHud.Idle.RunButton.enabled = true;
        }

        // if clickable ui which causes progression at tutorial add listener
        if (_data.ClickUiObject != null)
        {
            // Only the names known to FindUiObjectByName resolve here.
            _clickObject = FindUiObjectByName(_data.ClickUiObject);
            Button button = _clickObject.GetComponent<Button>();
            // catch if button is not activated for some reason
            if (button == null || !button.isActiveAndEnabled)
            {
				// Passing here runs Cleanup on whatever popup and hand were already built above.
				PassTutorial ();
                return;
            }
            // Cleanup removes this listener by looking the button up again with
            // GetComponentInChildren, which also checks the object itself.
            button.onClick.AddListener(PassTutorial);
        }

        // if click on bg coin needed attempt to setup tracker for clicky.
        if (_data.ClickCoin)
        {
            // Removed in clickedEvt, and again in RemoveListeners in case the step ends another
            // way.
            Events.Instance.AddListener<Clicked>(clickedEvt);
        }

        // optional add tooltip
        if (_data.BadgeLockKey != null)
        {
            // The tooltip is always parented under the Idle HUD icon, whatever other fields the
            // record sets.
            _tooltip = UnityEngine.Object.Instantiate(Tooltip.Prefabs.FindTooltip(ToolTipType.CenterAligned), FindUiObjectByName(IDLE_ICON_NAME).transform);
            _tooltip.transform.localScale = TOOLTIP_SCALE;
            _tooltip.SetText(null, LocalizationManager.GetString(_data.BadgeLockKey));
            _tooltip.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            _tooltip.ToggleDivider(false);
            _tooltip.BodyText.GetComponent<RectTransform>().anchoredPosition = TOOLTIP_TEXT_POSITION;
            _tooltip.Open();
            // The position is set again after Open, moving the tooltip 80 units up on y from its
            // anchor.
            _tooltip.GetComponent<RectTransform>().anchoredPosition = TOOLTIP_POSITION;

        }

        // optional highlight
        if (_data.HighlightObject != null)
        {
            GameObject objToHL = FindUiObjectByName(_data.HighlightObject);
            HighlightElements(new GameObject[] {objToHL});
        }

        if (_data.HighlightRunnerIndex > -1)
        {
            // The index must be within Runners, because it is used directly.
            string runnerId = GameManager.Instance.IdleModeManager.Runners[_data.HighlightRunnerIndex].ID;
            IdleRunnerControl runner = _mapHud.Idle.GetControlForRunner(runnerId);
            // The highlighted runner stops receiving clicks; Cleanup turns raycasts back on.
            runner.EnableRaycastTarget(false);
            _highlightRunner = _mapHud.Idle.GetControlForRunner(runnerId).gameObject;
            HighlightElements(new GameObject[] { _highlightRunner });
        }

        // optional click a lvl up btn for the first xp button.
        if(_data.ClickLvlUpRunnerIndex > -1)
        {
            string runnerId = GameManager.Instance.IdleModeManager.Runners[_data.ClickLvlUpRunnerIndex].ID;
            _lvlUpBtn = _mapHud.Idle.GetControlForRunner(runnerId).LevelupButton;
            // catch if button is not activated for some reason
            if (!_lvlUpBtn.isActiveAndEnabled)
            {
                PassTutorial();
                return;
            }
            _lvlUpBtn.onClick.AddListener(PassTutorial);
            HighlightElements(new GameObject[] { _lvlUpBtn.gameObject });
            // The explicit target overrides HandPointObject for this hand.
            SetupHand(_lvlUpBtn.gameObject);
        }

        // optional click on select btn of a runner
        if(_data.ClickRunnerIndex > -1)
        {
            string runnerId = GameManager.Instance.IdleModeManager.Runners[_data.ClickRunnerIndex].ID;
            IdleRunnerControl runnerControl = _mapHud.Idle.GetControlForRunner(runnerId);
            _selectBtn = runnerControl.SelectButton;
            _selectBtn.onClick.AddListener(PassTutorial);
            // hide the lvl up btn if it is active
            if(runnerControl.LevelupButton.isActiveAndEnabled)
            {
                runnerControl.LevelupButton.enabled = false;
                runnerControl.LevelupButton.gameObject.SetActive(false);
                _modifiedLvlUpBtn = true;
            }
            HighlightElements(new GameObject[] { _selectBtn.gameObject });
            SetupHand(_selectBtn.gameObject);
        }
    }

    /// <summary>
    /// One-shot: the first coin click unsubscribes and finishes the step.
    /// </summary>
    private void clickedEvt(Clicked e)
    {
        Events.Instance.RemoveListener<Clicked>(clickedEvt);
        PassTutorial();
    }

    /// <summary>
    /// The single completion path, used by buttons, events, popup exits and Init. Cleanup runs
    /// before the manager is told the step is done.
    /// </summary>
    public void PassTutorial()
    {
        Cleanup();
        _tutorialManager.HandleIdleTutorialComplete(this, true);
    }

    /// <summary>
    /// Maps five fixed names to objects; any other name gives null. Idle and Home come from the
    /// HUD's named buttons. Chest and RunBg are found with a scene-wide FindObjectOfType, so those
    /// components must exist in the loaded scene.
    /// </summary>
    private GameObject FindUiObjectByName(string name)
    {
        GameObject objRef = null;
        if(name == IDLE_ICON_NAME)
        {
            objRef = _mapHud.GetButtonByName(name);
        }
        else if(name == HOME_ICON_NAME)
        {
            objRef = _mapHud.GetButtonByName(name);
        }
        else if(name == RUN_BTN_NAME)
        {
            objRef = _mapHud.Idle.RunButton.gameObject;
        }
        else if (name == CHEST_NAME)
        {
            objRef = UnityEngine.Object.FindObjectOfType<IdleChestPanelControl>().ChestButton;
        }
        else if(name == RUN_BG_NAME)
        {
            objRef = UnityEngine.Object.FindObjectOfType<IdleCoinSpawnerControl>().gameObject;
        }
        return objRef;
    }

    /// <summary>
    /// The hand's position is the target's converted screen position plus a size-scaled offset. For
    /// example, a 200x80 target with HandOffset (0.5, -0.25) lands the hand 100 units right and 20
    /// units down from the target's converted position.
    /// </summary>
    private void SetupHand(GameObject pointObj = null)
    {
        // check an object is given as a point otherwise find the object by the name provided
        if (pointObj != null)
        {
            _pointObject = pointObj;
        }
        else
        {
            _pointObject = FindUiObjectByName(_data.HandPointObject);
        }

        // create the reference
        _hand = GameObject.Instantiate(_handPrefab);
        _hand.transform.SetParent(_mapHud.transform, false);

        // set the initial offset if the point object is within the canvas
        Vector2 posOffset = Vector2.zero;
        RectTransform pointRect = _pointObject.GetComponent<RectTransform>();
        // Targets without a RectTransform get no size-based offset, only the converted position.
        if (pointRect != null)
        {
            float handW = _pointObject.GetComponent<RectTransform>().rect.width;
            float handH = _pointObject.GetComponent<RectTransform>().rect.height;
            posOffset = new Vector2(handW * _data.HandOffset.x, handH * _data.HandOffset.y);
        }

        // get the screen pos for the given object and add the stage offset
        posOffset += MathsUtils.WorldToScreen(SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>(), _pointObject.transform.position, _hand.GetComponent<RectTransform>());

        // set the position of the hand
        _hand.GetComponent<RectTransform>().anchoredPosition = posOffset;
        Vector3 origPos = _hand.GetComponent<RectTransform>().localPosition;
        _hand.GetComponent<RectTransform>().localPosition = new Vector3(origPos.x, origPos.y, -1.0f);
        // HandRotation is in degrees around the screen's z axis.
        _hand.transform.rotation = Quaternion.AngleAxis(_data.HandRotation, Vector3.forward);

        //highlight the hand and the point object if needed
        if (!_data.ClickCoin)
        {
            HighlightElements(new GameObject[] { _hand, _pointObject });
        }
    }

    /// <summary>
    /// Removes the trigger listeners for this record's condition, plus the one-shot coin,
    /// chest-unlocked and demon monkey listeners whatever the condition.
    /// </summary>
    private void RemoveListeners()
    {
        if(_data.TriggerCondition == TriggerCondition.OnIdleScreenLoaded)
        {
            Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnChestFilled)
        {
            Events.Instance.RemoveListener<IdleChest.RewardsPendingEvent>(ChestFilledEventHandler);
            Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedChestFilled);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnChestClaimed)
        {
            Events.Instance.RemoveListener<RewardsController.ClosedEvent>(RewardCollectedHandler);
            Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedChestClaimed);
        }
        else if (_data.TriggerCondition == TriggerCondition.OnTempleRunResult)
        {
            Events.Instance.RemoveListener<IdleDemonMonkeyController.ClosedEvent>(DemonMonkeyHandler);
        }

        Events.Instance.RemoveListener<Clicked>(clickedEvt);
        Events.Instance.RemoveListener<IdleChestUnlockedController.ClosedEvent>(IdleChestUnlockedHandler);
        Events.Instance.RemoveListener<IdleDemonMonkeyController.ClosedEvent>(DemonMonkeyHandler);
    }

    /// <summary>
    /// Reverses what BeginTutorial changed: scrim highlights, input block, tooltip, popup, hand,
    /// button listeners, runner raycasts and the hidden level-up button.
    /// </summary>
    public void Cleanup()
    {
        RemoveListeners();

        if (_highlightObjects != null)
        {
            if (_data.PersistHL)
            {
                // Keeps the highlighted runner on the scrim; only the other objects are returned.
                _highlightObjects.Remove(_highlightRunner);
            }
            SingletonGameObject<ScrimController>.Instance.RemoveGameObjectsFromScrim(_highlightObjects.ToArray(), false);
            _highlightObjects.Clear();
            // Input is unblocked once, even though each HighlightElements call blocked it again.
            SingletonGameObject<ScrimController>.Instance.BlockInput(false);
        }

        if(_tooltip != null)
        {
            _tooltip.Close();
            _tooltip.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(_tooltip);
        }

        if (_popUp != null)
        {
            _popUp.CloseMessagePopup(null);
        }

        if (_hand != null)
        {
            GameObject.Destroy(_hand);
        }

        if (_clickObject != null)
        {
            Button button = _clickObject.GetComponentInChildren<Button>();
            if (button != null)
            {
                button.onClick.RemoveListener(PassTutorial);
            }
        }

        if (_lvlUpBtn != null)
        {
            _lvlUpBtn.onClick.RemoveListener(PassTutorial);
        }

        if (_selectBtn != null)
        {
            _selectBtn.onClick.RemoveListener(PassTutorial);
        }

        if(_data.HighlightRunnerIndex > -1)
        {
            string runnerId = GameManager.Instance.IdleModeManager.Runners[_data.HighlightRunnerIndex].ID;
            IdleRunnerControl runner = _mapHud.Idle.GetControlForRunner(runnerId);
            runner.EnableRaycastTarget(true);
        }

        // Restores the level-up button only if BeginTutorial was the one that hid it.
        if(_data.ClickRunnerIndex > -1 && _modifiedLvlUpBtn)
        {
            string runnerId = GameManager.Instance.IdleModeManager.Runners[_data.ClickRunnerIndex].ID;
            IdleRunnerControl runner = _mapHud.Idle.GetControlForRunner(runnerId);
            runner.LevelupButton.enabled = true;
            runner.LevelupButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The scrim option, the back-button rule and the exit action all depend on ClickCoin.
    /// </summary>
    private void SetupPopup(Action ExitAction)
    {
        UIManager.ScrimOption option;
        if (_data.ClickCoin || _data.NoScrim)
        {
            option = UIManager.ScrimOption.NoScrim; // no scrim so that the clicky arrows are clickable
        }
        else
        {
            option = UIManager.ScrimOption.DoNotAddToScrim;
        }

        _popUp = UIManager.Instance.OpenPopup<TutorialPopupController>(null, option, false);

        // The back button is allowed only when closing the popup finishes the step.
        bool allowBackBtn = ExitAction != null || _data.ClickCoin;
        if (_data.ClickCoin)
        {
            // For coin steps, closing the popup is a second way to pass besides a coin click.
            ExitAction = PassTutorial;
        }

        _popUp.Setup(null, _data.TextboxLocKey, ExitAction,allowBackBtn, true);


        Vector2 pos = new Vector2(Screen.width * _data.TextboxPosition.x, Screen.height * _data.TextboxPosition.y);

        Vector2 localScreenPos = Vector2.zero;
        Camera cam = SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>().worldCamera;
        // Converts the screen point into the popup parent's local space using the canvas camera,
        // so the fractions hold on any resolution.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonGameObject<GameCanvas>.Instance.GetPopupTransform().GetComponent<RectTransform>(), pos, cam, out localScreenPos);
        _popUp.GetComponent<RectTransform>().anchoredPosition = localScreenPos;
        _popUp.AllowExitButton = _data.ForceContinueBtn;
    }

    private void HighlightElements(GameObject[] gameObjects)
    {
        // Each call blocks input again. Cleanup unblocks only once, after clearing the whole list.
        SingletonGameObject<ScrimController>.Instance.AddGameObjectsToActiveScrimLayer(gameObjects.ToArray());
        _highlightObjects.AddRange(gameObjects.ToArray());
        SingletonGameObject<ScrimController>.Instance.BlockInput(true);
    }
}
