/*
 * Shows a match's score, moves, level label, objective counters, board scroll indicator and power
 * meter, and keeps them current from events raised elsewhere. Start registers six event listeners
 * and gathers the power-button particle objects. InitUI, which other code calls once BoardManager
 * holds a session, copies that session's target counts and builds the objectives, scroll
 * indicator, top screen and power meter. UpdateHUD then works down the local counts, CollectEvent
 * charges the meter until MakePowerReady fires, and the powerup events switch particles, backing
 * sprite, backdrop and eye glow. On restart, ResetHUD tears everything down through OnDestroy and
 * runs Start and InitUI again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Enumerations;
using EvtaTix.Constants;
using EvtaTix.LevelEditor;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;
using Debug = EvtaTix.Utilities.DebugLog;

namespace EvtaTix.Match.UI
{
    public class BoardHUD : InteractableUIElement
    {
        public RectTransform TopSection;
        public Transform ObjectivesBar;
        public GameObject BoardHolder;
        public bool InitWithPowerReady;
        
        [SerializeField] private Text _scoreLabel = null;
        [SerializeField] private Text _levelText = null;
        [SerializeField] private Text _movesLabel = null;
        [SerializeField] private GridLayoutGroup _objectives = null;
        [SerializeField] private GridLayoutGroup _scrollers = null;
        [SerializeField] private BoosterSetWidget _boosterSet = null;
        [SerializeField] private ScrollIndicatorWidget _scrollIndicator = null;
        [SerializeField] private RectTransform _dividerBar = null;
        [SerializeField] private Button _pauseBtn = null;
        [SerializeField] private GameObject _debugHUD = null;
        [SerializeField] private GameObject _addChildrenAboveObject = null;
        [SerializeField] private AbilityButton _abilityButton = null;
        [SerializeField] private Image _powerFill = null;
        [SerializeField] private Transform _powerFXHolder = null;
        [SerializeField] private RectTransform _eye1Pos = null;
        [SerializeField] private RectTransform _eye2Pos = null;
        [SerializeField] private ParticleSystem[] _eyeGlows = null;
        [SerializeField] private Image _powerBacking = null;
        [SerializeField] private Sprite[] _powerBackingStates = null;
        [SerializeField] private ParticleSystem _powerFillParticleReady = null;
        [SerializeField] private ParticleSystem _powerFillParticleActivated = null;
        [SerializeField] private ParticleSystem _powerButtonParticleInactive = null;
        [SerializeField] private ParticleSystem _powerButtonParticleActive = null;
        [SerializeField] private ParticleSystem _powerButtonParticleBurst = null;
        [SerializeField] private float _goalInitDelay = 0.0f;
        [SerializeField] private TopScreenCharacterDialog _topscreenCharacterDialog = null;
        [SerializeField] private Image _scrimMask = null;

        /// <summary>
        /// Built in Start from only those power-button particle fields that are assigned, and
        /// exposed through PowerButtonEffects.
        /// </summary>
        private GameObject[] _powerButtonEffects;
        private BoardSessionManager _session = null;
        /// <summary>
        /// Keyed by target name. It is null before InitObjectives runs and right after
        /// DestroyObjectives, which is why GetObjectiveItem checks for null.
        /// </summary>
        private  Dictionary<string, ObjectiveItemComponent> _objectiveItems = null;
        private Animation _moveLabelAnimation;
        /// <summary>
        /// The HUD's own copy of the remaining counts, decremented locally in UpdateHUD so the
        /// session's dictionary is never changed from here. IsHUDSynced compares this copy against
        /// the session.
        /// </summary>
        private Dictionary<string, int> _totalTargets;
        private QuitLevelPopupController _quitLevelPopup = null;
        private float _powerAmount = 0f;
        private bool _powerReady = false;
        /// <summary>
        /// Holds the scene names returned by LoadGameModeTopScreen, so OnDestroy can unload them.
        /// </summary>
        private List<string> _additiveLoadedScenes = new List<string>();
        /// <summary>
        /// GetPowerValue maps a charge of 0..1 onto fill = charge * 0.91 + 0.04. An empty meter
        /// therefore shows a fill of 0.04 and a full one shows 0.95.
        /// </summary>
        private float _powerMeterFullAt = 0.91f;
        private float _powerMeterStartAt = 0.04f;
        private List<GameObject> _scrimObjs;
        /// <summary>
        /// Claimed by the first BoardHUD that runs Start, and cleared in OnDestroy.
        /// </summary>
        private static BoardHUD _instance;
        /// <summary>
        /// Turned off at LEVEL_SUCCESS so that collections after a win no longer charge the meter.
        /// InitUI and SetupPower turn it back on.
        /// </summary>
        private bool _powerCanBeFilled;

        public static BoardHUD Instance
        {
            get { return _instance; }
        }

        public AbilityButton CurrentAbilityButton
        {
            get { return _abilityButton; }
        }

        public GameObject[] PowerButtonEffects
        {
            get { return _powerButtonEffects; }
        }

        public GameObject DebugHUD
        {
            get { return _debugHUD; }
        }

        public GameObject ObjectivesGameObject
        {
            get { return _objectives.gameObject; }
        }

        public bool IsPowerCharged { get { return _powerReady; } }

        /// <summary>
        /// The star bar and the moves counter, as the board tutorial points its arrow at them.
        /// </summary>
        public Pantheon.StarBar StarBar { get { return GetComponentInChildren<Pantheon.StarBar>(true); } }
        public GameObject MovesUI { get { return _movesLabel.gameObject; } }

        public float GetTopHeight()
        {
            return _dividerBar.sizeDelta.y;
        }

        // Use this for initialization    

        void Start()
        {
            
            // A second HUD leaves Instance pointing at the first one until that one clears it in
            // OnDestroy.
            if (_instance == null)
            {
                _instance = this;
            }

            _moveLabelAnimation = _movesLabel.GetComponent<Animation>();

            // Each listener here has a matching RemoveListener in OnDestroy. Because ResetHUD
            // calls OnDestroy before Start, a restart re-adds the listeners instead of doubling
            // them.
            Events.Instance.AddListener<BoardHUDUpdateEvent>(UpdateHUD);
            Events.Instance.AddListener<RestartEvent>(ResetHUD);
            Events.Instance.AddListener<CollectEvent>(UpdatePowerBar);
            Events.Instance.AddListener<PowerupActivatedEvent>(OnPowerupActivated);
            Events.Instance.AddListener<PowerupTargetSelectedEvent>(OnTargetSelected);
            Events.Instance.AddListener<AndroidBackButtonEvent>(HandleBackButton);

            List<GameObject> effects = new List<GameObject>();
            if (_powerButtonParticleInactive != null)
            {
                effects.Add(_powerButtonParticleInactive.gameObject);
            }
            if (_powerButtonParticleActive != null)
            {
                effects.Add(_powerButtonParticleActive.gameObject);
            }
            if (_powerButtonParticleBurst != null)
            {
                effects.Add(_powerButtonParticleBurst.gameObject);
            }
            _powerButtonEffects = effects.ToArray();
            _topscreenCharacterDialog.Init();
        }

        /// <summary>
        /// Sets the local y of _addChildrenAboveObject for each aspect ratio that GameCanvas
        /// reports. Any ratio not listed leaves the position untouched.
        /// </summary>
        private void CheckRatio()
        {
            switch (SingletonGameObject<GameCanvas>.Instance.Ratio)
            {
                case AspectRatio.NineBySixteen:
                    if (_addChildrenAboveObject != null)
                    {
                        Vector3 newPosition = _addChildrenAboveObject.transform.localPosition;
                        newPosition.y = -27.8f;
                        _addChildrenAboveObject.transform.localPosition = newPosition;
                    }
                    break;
                case AspectRatio.TenBySixteen:
                    if (_addChildrenAboveObject != null)
                    {
                        Vector3 newPosition = _addChildrenAboveObject.transform.localPosition;
                        newPosition.y = -62.1f;
                        _addChildrenAboveObject.transform.localPosition = newPosition;
                    }
                    break;
                case AspectRatio.ThreeByFour:
                    if (_addChildrenAboveObject != null)
                    {
                        Vector3 newPosition = _addChildrenAboveObject.transform.localPosition;
                        newPosition.y = -117.0f;
                        _addChildrenAboveObject.transform.localPosition = newPosition;
                    }
                    break;
                case AspectRatio.NineByEightteenAndHalf:
                    if (_addChildrenAboveObject != null)
                    {
                        Vector3 newPosition = _addChildrenAboveObject.transform.localPosition;
                        newPosition.y = 0;
                        _addChildrenAboveObject.transform.localPosition = newPosition;
                    }
                    break;
                default:
                    break;
            }
        }

        // this function is called from other places   
        public void InitUI()
        {
            if (_debugHUD != null)
            {
                // The debug HUD is hidden here and comes back only through InitLevelEdittingMode.
                _debugHUD.SetActive(false);
            }

            _session = SingletonGameObject<BoardManager>.Instance.CurrentSession;

            // Multi-board sessions start their counters from CurrentTargets, and all other
            // sessions from TotalTargets. Both are copied into a new dictionary, so later
            // decrements stay local.
            if (_session.CurrentBoardType != GameBoardType.MultipleBoards)
            {
                _totalTargets = new Dictionary<string, int>(_session.TotalTargets);
            }
            else
            {
                _totalTargets = new Dictionary<string, int>(_session.CurrentTargets);
            }

            _scoreLabel.text = "0";

            // Produces the localized "Level_Gameboard" text, a space and the display number, which
            // is 0 while level editing.
            _levelText.text = ScriptLocalization.Get("Level_Gameboard") + " " + DisplayLevelNumber();

            _movesLabel.text = _session.Moves.ToString();
            // The pause and ability buttons stay disabled until an ENABLE_PAUSE_BUTTON event
            // arrives.
            _pauseBtn.interactable = false;
            _abilityButton.onButtonEnabled(new AbilityButtonEnabledEvent(false, false));

            _boosterSet.Init();

            // A level with no mode has no goal counters.
            if (_session.Mode != GameMode.None)
            {
                InitObjectives();
            }
            
            InitScrollIndicator();
            InitTopScreen();

            if (_session.LevelEditingEnabled)
            {
                InitLevelEdittingMode();
            }

            // The power state is reset before SetupPower, which may set it straight back to ready.
            _powerReady = false;
            _powerCanBeFilled = true;
            _powerAmount = 0;
            _scrimObjs = new List<GameObject>();
            _scrimObjs.Add(BoardHolder);
            CheckRatio();
            SetupPower();
            Init();
        }

        /// <summary>
        /// Snaps the meter to empty (fill 0.04), stops every power particle and clears the eye glow
        /// at once. The meter then tweens to full and the power becomes ready if a PowerFilled
        /// passive power is active, or if InitWithPowerReady is set. That flag is used only once
        /// and is cleared after it fires.
        /// </summary>
        public void SetupPower()
        {
            UpdateFill(GetPowerValue(0), true);
            _powerAmount = 0;
            _powerReady = false;
            _powerCanBeFilled = true;
            _powerFillParticleReady.Stop();
            _powerFillParticleActivated.Stop();
            _powerButtonParticleInactive.Stop();
            _powerButtonParticleActive.Stop();
            _powerButtonParticleBurst.Stop();
            TurnEyeGlowOff(true);
            if (SingletonGameObject<PassivePower>.Exists && SingletonGameObject<PassivePower>.Instance.IsPowerActive() &&
                SingletonGameObject<PassivePower>.Instance.Data.Type ==
                PassivePowerType.PowerFilled)
            {
                UpdateFill(GetPowerValue(1.0f), false);
                MakePowerReady();
            }
            if(InitWithPowerReady)
            {
                UpdateFill(GetPowerValue(1.0f), false);
                MakePowerReady();
                InitWithPowerReady = false;
            }
        }

        /// <summary>
        /// Only a non-booster target selection uses up the charge. The meter tweens back to empty,
        /// the backing sprite returns to state 0, the backdrop is restored and the eye glow fades
        /// out.
        /// </summary>
        private void OnTargetSelected(PowerupTargetSelectedEvent ev)
        {
            if (!ev.IsBooster)
            {
                _powerReady = false;
                UpdateFill(GetPowerValue(0), false);
                _powerAmount = 0.0f;
                _powerFillParticleReady.Stop();
                _powerFillParticleActivated.Stop();
                _powerButtonParticleActive.Stop();
                _powerButtonParticleInactive.Stop();
                _powerButtonParticleBurst.Stop();
                _powerBacking.sprite = _powerBackingStates[0];
                SingletonGameObject<BoardBackdrop>.Instance.Restore();
                TurnEyeGlowOff();
            }
        }

        private void HandleBackButton(AndroidBackButtonEvent ev)
        {
            // While a scrim is on, the back button is ignored unless the pause button is one of
            // the scrimmed objects.
            if (SingletonGameObject<ScrimController>.Instance.ScrimState == ScrimController.ScrimStateEnum.On &&
                !SingletonGameObject<ScrimController>.Instance.IsObjectScrimmed(_pauseBtn.gameObject))
            {
                return;
            }

            // The back button acts like the pause button only when pause is enabled, no quit popup
            // is open and the UIManager reports no popups.
            if (_pauseBtn.interactable && _quitLevelPopup == null && SingletonGameObject<UIManager>.Instance.PopupCount == 0)
            {
                OnPauseBtnClicked();
            }
        }
        
        /// <summary>
        /// Has three outcomes. Activation plays the activated fill, burst and active-button
        /// particles, uses backing sprite 1, lights the backdrop and turns the eyes on.
        /// Deactivation returns to the ready look with sprite 0 and a restored backdrop, and it
        /// leaves the eye glow as it was. Any other event stops everything.
        /// </summary>
        private void OnPowerupActivated(PowerupActivatedEvent ev)
        {
            if (ev.Event == PowerupActivatedEvent.UpdateEvent.POWER_ACTIVATED)
            {
                _powerFillParticleReady.Stop();
                _powerFillParticleActivated.Play();
                _powerButtonParticleInactive.Stop();
                _powerButtonParticleBurst.Play();
                _powerButtonParticleActive.Play();
                _powerBacking.sprite = _powerBackingStates[1];
                SingletonGameObject<BoardBackdrop>.Instance.Glow();
                TurnEyeGlowOn();
            }
            else if (ev.Event.Equals(PowerupActivatedEvent.UpdateEvent.POWER_DEACTIVATED))
            {
                _powerFillParticleReady.Play();
                _powerFillParticleActivated.Stop();
                _powerButtonParticleInactive.Play();
                _powerButtonParticleActive.Stop();
                _powerButtonParticleBurst.Stop();
                _powerBacking.sprite = _powerBackingStates[0];
                SingletonGameObject<BoardBackdrop>.Instance.Restore();
            }
            else
            {
                _powerFillParticleReady.Stop();
                _powerFillParticleActivated.Stop();
                _powerButtonParticleInactive.Stop();
                _powerButtonParticleActive.Stop();
                _powerButtonParticleBurst.Stop();
                _powerBacking.sprite = _powerBackingStates[0];
                TurnEyeGlowOff();
            }
        }

        /// <summary>
        /// Unless the update is instant, LeanTween animates fillAmount over 0.5 seconds from its
        /// current value to the target.
        /// </summary>
        private void UpdateFill(float total, bool instant = false)
        {
            if (instant)
            {
                UpdateLine(total);
                return;
            }

            LeanTween.value(gameObject, UpdateLine, _powerFill.fillAmount, total, 0.5f);
        }

        private void UpdateLine(float amount)
        {
            _powerFill.fillAmount = amount;
        }

        /// <summary>
        /// Once _powerReady is true, UpdatePowerBar stops adding charge until OnTargetSelected
        /// clears the flag.
        /// </summary>
        private void MakePowerReady()
        {
            _powerReady = true;
            Events.Instance.Raise(new PowerFullyChargedEvent());
            _powerFillParticleReady.Play();
            _powerFillParticleActivated.Stop();
            _powerButtonParticleInactive.Play();
            _powerButtonParticleBurst.Stop();
            _powerButtonParticleActive.Stop();
            _powerBacking.sprite = _powerBackingStates[0];
            SingletonGameObject<BoardBackdrop>.Instance.Restore();
            TurnEyeGlowOn();
        }
        
        private void UpdatePowerBar(CollectEvent ev)
        {
            // Collections that arrive with no BoardManager or no session are ignored.
            if (!SingletonGameObject<BoardManager>.Exists ||
                SingletonGameObject<BoardManager>.Instance.CurrentSession == null)
            {
                return;
            }

            if (!BoardPieceUtilities.ShouldChargePowerBar(ev.Type))
            {
                return;
            }

            // While the current booster does not subtract inventory, collections do not charge the
            // meter.
            if (SingletonGameObject<BoardManager>.Instance.CurrentBooster != null && 
                !SingletonGameObject<BoardManager>.Instance.CurrentBooster.SubtractsInventory)
            {
                return;
            }

            if (_powerCanBeFilled && !_powerReady)
            {
                BoardSessionManager session = SingletonGameObject<BoardManager>.Instance.CurrentSession;

                int pieceToChargePower = session.PiecesNeededToChargePower;

                // A value of zero or less leaves the meter uncharged, which also keeps the
                // division below from running with 0.
                if (pieceToChargePower > 0)
                {
                    // For example, with 4 pieces needed, each collection adds 0.25. The first one
                    // tweens the fill to 0.25 * 0.91 + 0.04 = 0.2675, and the fourth brings the
                    // charge to 1.0, which triggers MakePowerReady.
                    var chargeAmount = 1.0f / pieceToChargePower;
                    var step = 1;
                    _powerAmount += (chargeAmount * step);
                    UpdateFill(GetPowerValue(_powerAmount), false);

                    if (_powerAmount >= 1.0f)
                    {
                       MakePowerReady();
                    }
                }
            }
        }

        /// <summary>
        /// Charge 0 gives 0.04, charge 0.5 gives 0.495 and charge 1 gives 0.95.
        /// </summary>
        private float GetPowerValue(float amount)
        {
            return amount * _powerMeterFullAt + _powerMeterStartAt;
        }

        public void ClearFreeBooster()
        {
            _boosterSet.ButtonCleanup();
        }

        private void InitTopScreen()
        {
            // The returned scene name is kept so that OnDestroy can unload that scene.
            _additiveLoadedScenes.Add(SingletonGameObject<GameSceneManager>.Instance.LoadGameModeTopScreen());
        }

        private int DisplayLevelNumber()
        {
            if (_session.LevelEditingEnabled)
            {
                return 0;
            }
            return SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetDisplayNumberForLevelId(_session.LevelId);
        }
        
        /// <summary>
        /// A single-board session always gets exactly one indicator.
        /// </summary>
        private void InitScrollIndicator()
        {
            if (_session.CurrentBoardType != GameBoardType.MultipleBoards)
            {
                _scrollIndicator.Init(1);
                return;
            }

            _scrollIndicator.Init(_session.TotalBoardCount);
        }

        /// <summary>
        /// Creates one ObjectiveItemComponent per target, in the dictionary's enumeration order.
        /// Each gets the target's sprite and count, its position index and the _objectives
        /// transform as its parent, and it is stored under the target name.
        /// </summary>
        private void InitObjectives(bool withAnimation = false, float delay = 0.0f)
        {
            _objectiveItems = new Dictionary<string, ObjectiveItemComponent>();

            int counter = 0;
            foreach (KeyValuePair<string, int> item in _totalTargets)
            {
                // The check runs before each item is added, so indices 0 to 3 are built. A fifth
                // target logs an error and stops the loop, and that target gets no item.
                if (counter > 3)
                {
                    DebugLog.LogError("Found more than 4 objective types, this is not supported");
                    break;
                }
                ObjectiveItemComponent comp = SingletonGameObject<UIManager>.Instance.AddComponent<ObjectiveItemComponent>();
                comp.Init(ContentManager.Instance.GetSprite(item.Key), item.Value.ToString(), counter, _objectives.transform, withAnimation, delay);
                _objectiveItems[item.Key] = comp;
                counter++;
            }
        }

        private void InitLevelEdittingMode()
        {
            if (_debugHUD != null)
            {
                _debugHUD.SetActive(true);
            }
        }

        /// <summary>
        /// ResetHUD also calls this directly, not just Unity. The scene list is cleared after
        /// unloading so that a later call does not unload those scenes again.
        /// </summary>
        public override void OnDestroy ()
        {
            Events.Instance.RemoveListener<BoardHUDUpdateEvent>(UpdateHUD);
            Events.Instance.RemoveListener<RestartEvent>(ResetHUD);
            Events.Instance.RemoveListener<CollectEvent>(UpdatePowerBar);
            Events.Instance.RemoveListener<PowerupActivatedEvent>(OnPowerupActivated);
            Events.Instance.RemoveListener<PowerupTargetSelectedEvent>(OnTargetSelected);
            Events.Instance.RemoveListener<AndroidBackButtonEvent>(HandleBackButton);

            DestroyObjectives();
            for(int i = 0; i < _additiveLoadedScenes.Count; i++)
            {
                SceneManager.UnloadScene(_additiveLoadedScenes[i]);
            } 
            _additiveLoadedScenes.Clear();

            _boosterSet.ButtonCleanup();
            _scrollIndicator.Reset();
            base.OnDestroy();
            _instance = null;
        }

        /// <summary>
        /// Either destroys each child now, which Unity completes at the end of the frame, or asks
        /// it to animate out. In both cases the dictionary is nulled at once, so GetObjectiveItem
        /// returns null until InitObjectives rebuilds it.
        /// </summary>
        private void DestroyObjectives(bool withAnimation = false)
        {
            foreach (Transform child in _objectives.transform)
            {
                if (!withAnimation)
                {
                    Destroy(child.gameObject);
                }
                else
                {
                    child.GetComponent<ObjectiveItemComponent>().AnimateOut();
                }
            }
            _objectiveItems = null;
        }

        // Process Event Data from Board Session Manager
        private void UpdateHUD (BoardHUDUpdateEvent msg)
        {
            // A value of -1 means the event carries no score or no move count.
            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.UPDATE_SCORE && msg.Score != -1)
            {
                _scoreLabel.text = msg.Score.ToString();
            }

            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.UPDATE_MOVES && msg.Moves != -1)
            {
                _movesLabel.text = msg.Moves.ToString();

                if (_moveLabelAnimation != null && !_moveLabelAnimation.isPlaying)
                {
                    _moveLabelAnimation.Play();
                }
            }

            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.UPDATE_TARGET_COUNT && msg.Name != null)
            {
                // Names without an item are ignored, and so are counts already at or below zero.
                if (!_objectiveItems.ContainsKey(msg.Name) || _totalTargets[msg.Name] <= 0)
                    return;

                // move pieces eat away at objective here, so force it down, code allows for level defined steps
                int delta = -1;
                if(msg.DeltaOverride != 0)
                {
                    delta = msg.DeltaOverride;
                }

                // For example, with a count of 5 and no override it becomes 4 and shows "4". An
                // override of -2 makes it 3. A count of 1 becomes 0, which marks the item complete
                // and plays the goal sound.
                _totalTargets[msg.Name] += delta;

                int count = _totalTargets[msg.Name];

                if (count == 0)
                {
                    _objectiveItems[msg.Name].SetComplete(true);
                    SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.GOAL_ACHIEVED);
                }
                else
                {
                    _objectiveItems[msg.Name].SetCount(count.ToString(), true);
                    // The audio event is named after SpecialId when one is present, and after the
                    // target name otherwise.
                    Events.Instance.Raise(new AudioEvent{ 
                        Event = AudioEvent.EventType.HUD_UPDATE_COLLECT_COUNT,
                        Name = (msg.SpecialId != null ? msg.SpecialId : msg.Name)
                    });
                }

                // The bump plays both when a goal completes and when a count simply changes.
                _objectiveItems[msg.Name].Bump();
            }

            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.DISABLE_PAUSE_BUTTON)
            {
                // Disabling pause also closes a quit popup that is already open.
                ClosePauseMenu();
                _pauseBtn.interactable = false;
                _abilityButton.onButtonEnabled(new AbilityButtonEnabledEvent(false, false));
            }

            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.ENABLE_PAUSE_BUTTON)
            {
                _pauseBtn.interactable = true;
                _abilityButton.onButtonEnabled(new AbilityButtonEnabledEvent(true, false));
            }

            // Moving forward turns on Indicators[index - 1] and rebuilds the objectives from the
            // session. Moving back does nothing when the index equals the indicator count, and
            // otherwise turns off Indicators[index]. When the index reaches 1, the direction
            // switches back to forward.
            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.UPDATE_CURRENT_BOARD_IDX)
            {
                if (_scrollIndicator.Indicators == null)
                {
                    return;
                }
                if (_scrollIndicator.IsForward)
                {
                    _scrollIndicator.Indicators[msg.CurrentBoardIndex - 1].SetIndicator(true);
                    RefreshObjectives();
                    return;
                }
                
                if (msg.CurrentBoardIndex == _scrollIndicator.Indicators.Count)
                {
                    return;
                }
                _scrollIndicator.Indicators[msg.CurrentBoardIndex].SetIndicator(false);

                if (msg.CurrentBoardIndex == 1)
                {
                    _scrollIndicator.IsForward = true;
                }
            }

            if (msg.Event == BoardHUDUpdateEvent.UpdateEvent.LEVEL_SUCCESS)
            {
                _powerCanBeFilled = false;
            }
        }

        /// <summary>
        /// The teardown has to come first. After it, this HUD reclaims Instance, and Start and
        /// InitUI re-register the listeners and rebuild the UI from the current session.
        /// </summary>
        private void ResetHUD(RestartEvent msg)
        {
            OnDestroy();
            if (_instance == null)
            {
                _instance = this;
            }

            Start();
            InitUI();
        }

        /// <summary>
        /// Resets the counts from the session's CurrentTargets, animates the old items out and
        /// builds the new ones, animated, after _goalInitDelay.
        /// </summary>
        private void RefreshObjectives()
        {
            _totalTargets = new Dictionary<string, int>(_session.CurrentTargets);

            DestroyObjectives(true);
            InitObjectives(true, _goalInitDelay);
        }

        public ObjectiveItemComponent GetObjectiveItem(string ID)
        {
            if (_objectiveItems != null && _objectiveItems.ContainsKey(ID))
            {
                return _objectiveItems[ID];
            }
            return null;
        }


        /// <summary>
        /// Returns false as soon as one local count differs from the session's. For example, a
        /// local {a: 3} against a session {a: 4} gives false.
        /// </summary>
        public bool IsHUDSynced()
        {
            var isSynced = true;
            var target = _session.TotalTargets;
            // if its multiboard we are waiting for current targets.
            if (_session.CurrentBoardType == GameBoardType.MultipleBoards)
            {
                target = _session.CurrentTargets;
            }

            foreach (var item in _totalTargets)
            {
                if (target[item.Key] != item.Value)
                {
                    isSynced = false;
                    break;
                }
            }
            return isSynced;
        }

        /// <summary>
        /// Only stopped glows are played, so a glow that is already running is not restarted.
        /// </summary>
        public void TurnEyeGlowOn()
        {
            foreach (ParticleSystem eyeGlow in _eyeGlows)
            {
                if (eyeGlow.isStopped)
                {
                    eyeGlow.Play();
                }
            }
        }
        
        /// <summary>
        /// Without the instant flag, particles already emitted fade out on their own. With it, they
        /// are cleared at once.
        /// </summary>
        public void TurnEyeGlowOff(bool instant = false)
        {
            foreach (ParticleSystem eyeGlow in _eyeGlows)
            {
                if (eyeGlow.isPlaying)
                {
                    eyeGlow.Stop();
                    if (instant)
                    {
                        eyeGlow.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Range(0, 100) yields 0 to 99. Values 0 to 50 (51 of them) pick eye 1 and values 51 to 99
        /// (49 of them) pick eye 2.
        /// </summary>
        public Vector3 GetEyeLocation()
        {
            int randomInt = UnityEngine.Random.Range(0, 100);
            var returnVector = _eye1Pos.position;
            if (randomInt > 50)
            {
                returnVector = _eye2Pos.position;
            }
            return returnVector;
        }

        public void StartMoveCountdown(int moveLeft)
        {
            StartCoroutine(CountDownWithInterval(moveLeft));
        }

        private IEnumerator CountDownWithInterval(int count)
        {
            // The offset is the part of the countdown sound that runs past the total countdown
            // time plus the trailing time, floored at 0. For example, a 3 s sound with 1 s of
            // countdown and 0.5 s of trailing time gives 1.5. This value is passed as PlaySound's
            // last argument.
            var totalTime = Constants.Constants.PostLevelTransformInterval * count;
            var offset = Mathf.Max(SingletonGameObject<AudioManager>.Instance.GetSoundLength(AudioIdentifier.MOVES_COUNT_REMAING) - totalTime - Constants.Constants.MOVES_COUNTDOWN_TRAILING_TIME, 0);
            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MOVES_COUNT_REMAING, 0, false, false, 0, 0, offset);
            // With a count of 3 the label shows 2, 1 and then 0, one step per interval. A count of
            // 0 changes nothing.
            while (count != 0)
            {
                count--;
                _movesLabel.text = count.ToString();

                if (_moveLabelAnimation != null && !_moveLabelAnimation.isPlaying)
                {
                    _moveLabelAnimation.Play();
                }
                yield return new WaitForSeconds(Constants.Constants.PostLevelTransformInterval);
            }
        }

        public BoosterButtonComponent GetBoosterButtonComponent(BoosterType type)
        {
            return _boosterSet.GetBoosterButtonComponent(type);
        }

        public void OnPauseBtnClicked()
        {
            // In level-editor mode the button toggles sound instead of pausing.
            if (LevelEditorManager.IsEditMode)
            {
                SingletonGameObject<AudioManager>.Instance.ToggleSoundOnOff();
            }
            else
            {
                // A second press while the quit popup is open takes the pause button off the scrim
                // and closes the popup.
                if (_quitLevelPopup != null)
                {
                    SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(_pauseBtn.gameObject);
                    ClosePauseMenu();
                }
                else
                {
                    SingletonGameObject<UIManager>.Instance.RequestRaycastBlocking(_pauseBtn.transform.parent.gameObject);
                    
                    _quitLevelPopup = SingletonGameObject<UIManager>.Instance.OpenPopup<QuitLevelPopupController>().Init() as QuitLevelPopupController;
                    
                    // The pause button is registered as a scrim object, which is what
                    // HandleBackButton checks for.
                    SingletonGameObject<ScrimController>.Instance.AddScrimObject(_pauseBtn.gameObject);
                }
            }
        }

        public void AddBoardHUDChild(GameObject childObject)
        {
            if (childObject == null)
            {
                return;
            }
            
            // The child is placed under the marker's parent, keeping its local transform. It lands
            // just before the sibling that precedes the marker: with siblings [A, B, C, M] and M
            // at index 3, the child goes to index 2, giving [A, B, X, C, M]. If M is at index 0,
            // the child ends up first, ahead of M.
            childObject.transform.SetParent(_addChildrenAboveObject.transform.parent, false);
            var childIndex = Mathf.Max(0, _addChildrenAboveObject.transform.GetSiblingIndex() - 1);
            childObject.transform.SetSiblingIndex(childIndex);
        }
        
        /// <summary>
        /// Nulling the reference lets the next pause press open a new popup instead of closing this
        /// one.
        /// </summary>
        private void ClosePauseMenu()
        {
            if (_quitLevelPopup == null)
            {
                return;
            }

            SingletonGameObject<UIManager>.Instance.ReleaseRaycastBlocking(_pauseBtn.transform.parent.gameObject);
            
            _quitLevelPopup.OnCancel();
            _quitLevelPopup = null;
        }

        /// <summary>
        /// Does nothing when no mask is assigned.
        /// </summary>
        public void EnableScrimMask(bool state)
        {
            if (_scrimMask != null)
            {
                _scrimMask.enabled = state;
            }
        }
    }
}
