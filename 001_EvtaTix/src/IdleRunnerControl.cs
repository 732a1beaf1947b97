/*
 * Drives one runner's card in the idle-mode list, which shows the avatar, name, level, coins per
 * minute and a coin progress bar, plus Animator bools for the locked, available, new, level-up,
 * highlighted and info looks. Init is the entry point: it first sets the locked and available
 * state from whether a live runner or only its config was passed, then fills the card from
 * whichever was given. Clicking an unlocked card broadcasts a SelectEvent that every card, this
 * one included, receives to set its highlight and info view. Awake subscribes to the buttons and
 * global events, and OnDestroy removes the same listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerControl : MonoBehaviour
{
    /// <summary>
    /// Broadcast when an unlocked card is clicked, carrying the id of the chosen runner.
    /// </summary>
    public class SelectEvent : GameEvent
    {
        public string RunnerId { get; set; }
    }
    
    [SerializeField]
    private Slider _progressBar;
    [SerializeField]
    private Image _avatar;
    [SerializeField]
    private Image _lockedAvatar;
    [SerializeField]
    private Text _levelText;
    [SerializeField]
    private Text _runnerBoostMultiplierText;
    [SerializeField]
    private Text _runnerNameText;
    [SerializeField]
    private Animator _controller;
    [SerializeField]
    private Animator _coinToastController;
    [SerializeField]
    private GameObject _levelupVFX;
    [SerializeField]
    private Button _selectButton;
    [SerializeField]
    private Button _infoButton;
    [SerializeField]
    private Button _levelUpButton;
    [SerializeField]
    private Text _coinsPerMinuteText;
    [SerializeField]
    private GameObject _toolTipButton;
    [SerializeField]
    private GameObject _toolTip;
    [SerializeField]
    private Text _toolTipText;

    private readonly int LOCKED = Animator.StringToHash("Locked");
    private readonly int AVAILABLE = Animator.StringToHash("Available");
    private readonly int HIGHLIGHTED = Animator.StringToHash("Highlighted");
    private readonly int INFO = Animator.StringToHash("Info");
    private readonly int TOAST = Animator.StringToHash("Toast");
    private readonly int NEW = Animator.StringToHash("New");
    private readonly int LEVEL_UP = Animator.StringToHash("LevelUp");

    private bool _available;
    private bool _locked;
    private bool _selected;
    private bool _levelUp;

    private string _runnerId = string.Empty;

    public string RunnerId
    {
        get { return _runnerId; }
    }
    
    private RectTransform _rect;
    /// <summary>
    /// Decides whether a select opens or closes the info view: Update pins it to 1 while the card
    /// is not selected, so the first select opens info, and each click outside the card adds 1.
    /// </summary>
    private int _panelCickedCounter = 0;
    private SelectEvent _selectEvent;
    private float _coinsPerMinute;

    public Button LevelupButton
    {
        get { return _levelUpButton; }
    }
    
    public Button SelectButton
    {
        get { return _selectButton; }
    }
    
    /// <summary>
    /// Init from an idle runner or its data
    /// </summary>
    public void Init(IdleRunner runner, Pantheon.Common.Modules.Idle.IdleRunnerConfigDto runnerData = null)
    {
        // Runs before the content setup so the lock state follows which argument is non-null: with
        // a runner the card is unlocked, otherwise runnerData supplies the level requirement.
        UpdateState(runner, runnerData);
        
        if (runner != null)
        {
            InitFromRunner(runner);
        }
        else if (runnerData != null)
        {
            InitFromRunnerData(runnerData);
        }
    }

    /// <summary>
    /// Init from an idle runner
    /// </summary>
    private void InitFromRunner(IdleRunner runner)
    {
        _runnerId = runner.ID;
        // Created only here, for a live runner, which is also the only case that leaves _locked
        // false, so an unlocked card always has an event to raise.
        _selectEvent = new SelectEvent()
        {
            RunnerId = _runnerId
        };
        UpdateContent(_runnerId);
        
        // Fraction of the current coin cycle already elapsed: with CoinSpawnTime 60 and
        // TimeLeftToCollectCoin 15, (60 - 15) / 60 = 0.75, so the bar resumes at 0.75 and fills
        // over the remaining 15 seconds.
        float startValue = Mathf.Clamp((runner.CoinSpawnTime - runner.TimeLeftToCollectCoin) / runner.CoinSpawnTime, 0, 1);
        UpdateCoinProgress(startValue, runner.TimeLeftToCollectCoin);
        _levelText.text = runner.Level.ToString();
        _coinsPerMinuteText.text = runner.CoinsPerMinute.ToString();
        UpdateState(runner);
    }

    /// <summary>
    /// Mirrors the runner's just-unlocked and levelled-up flags into the Animator and the optional
    /// level-up effect; _levelUp is kept for the info logic.
    /// </summary>
    private void UpdateState(IdleRunner runner)
    {
        _controller.SetBool(NEW, runner.HasJustBeenUnlocked);
        _controller.SetBool(LEVEL_UP, runner.HasLevelledUp);
        _levelUp = runner.HasLevelledUp;

        if (_levelupVFX != null)
        {
            _levelupVFX.SetActive(runner.HasLevelledUp);
        }
    }

    /// <summary>
    /// Setup from an idle runner config
    /// </summary>
    private void InitFromRunnerData(Pantheon.Common.Modules.Idle.IdleRunnerConfigDto runnerData)
    {
        _runnerId = runnerData.Key;
        UpdateContent(_runnerId);

        //Get the levels configuration
        var runnerBasicLevelConfig = IdleModeDataHelper.GetLevelConfigForLevel(runnerData.Levels, 0);
        // Level 0 gives the base rate shown on a card built from config alone; with no such level
        // the coins-per-minute text is left as it was.
        if (runnerBasicLevelConfig != null)
        {
            _coinsPerMinuteText.text = runnerBasicLevelConfig.CoinsPerMinute.ToString();
        }
    }

    private void UpdateContent(string runnerId)
    {
        if (!string.IsNullOrEmpty(runnerId) && ContentManager.Instance.ContainsItemId(runnerId))
        {
            ItemEntry entry = ContentManager.Instance.GetItem(runnerId);
            _avatar.sprite = entry.ItemSprite;
            _lockedAvatar.sprite = entry.ItemSprite;
            _runnerNameText.text = Pantheon.LocalizationManager.GetString(entry.ItemName);
        }
    }

    private void UpdateState(IdleRunner runner, Pantheon.Common.Modules.Idle.IdleRunnerConfigDto runnerData)
    {
        if (runner != null)
        {
            _available = true;
            _locked =  false;

            _toolTipButton.SetActive(false);
        }
        else
        {
            // A locked runner counts as available once XPDataManager's max level reaches its
            // requirement, so a requirement of 5 with a max level of 5 is available; the
            // requirement also becomes the tooltip text.
            _available = runnerData.XpLevelRequirement <= SingletonGameObject<GameManager>.Instance.XPDataManager.GetMaxLevel();
            _toolTipText.text = runnerData.XpLevelRequirement.ToString();
            
            _locked = true;

            _toolTipButton.SetActive(true);
        }
        
        _controller.SetBool(AVAILABLE, _available);
        _controller.SetBool(LOCKED, _locked);
    }

    private void UpdateCoinProgress(float startValue, float timeToCollect)
    {
        // Tweens the bar from startValue to 1 over timeToCollect seconds on this GameObject, then
        // fires the coin toast and empties the bar until a coin spawn event starts the next cycle.
        LeanTween.value(this.gameObject, startValue, 1, timeToCollect)
            .setOnUpdate(delegate(float v)
            {
                _progressBar.value = v;
            })
            .setOnComplete(delegate()
            {
                _coinToastController.SetTrigger(TOAST);
                _progressBar.value = 0;
            });
    }
    
    private void HandleSelectButtonClick()
    {
        if (!_locked)
        {
            Events.Instance.Raise(_selectEvent);
        }
    }

    private void HandleSelectEvent(SelectEvent e)
    {
        // Every card receives every SelectEvent, so only the card whose id matches is highlighted
        // and the rest are cleared.
        _controller.SetBool(HIGHLIGHTED, e.RunnerId == _runnerId);
        _selected = e.RunnerId == _runnerId;
        
        // For a card without a level-up, the first select opens info and sets the counter to 0, a
        // second select closes it and raises the counter to 1, and a third opens it again; a click
        // outside the card in between also brings the counter to 1. A level-up keeps info open
        // regardless.
        if (_selected && _panelCickedCounter >= 1 &&  !_levelUp)
        {
            _controller.SetBool(INFO, true);
            _panelCickedCounter = 0;
        }
        else if (_levelUp)
        {
            _controller.SetBool(INFO, true);
        }
        else
        {
            _controller.SetBool(INFO, false);
            _panelCickedCounter++;
        }
        
        
    }

    private void HandleIdleRunnerUpdateEvent(IdleRunner.UpdateEvent e)
    {
        if (e.Runner.ID == _runnerId)
        {
            // A runner unlocked since the card was built is re-initialised in full, which switches
            // the card from config data to the live runner and starts its coin bar.
            if (e.Runner.HasJustBeenUnlocked)
            {
                Init(e.Runner);
            }

            _levelText.text = e.Runner.Level.ToString();
            UpdateState(e.Runner);
        }
    }

    private void HandleSpawnRunnerCoinEvent(IdleCoin.SpawnRunnerCoinEvent e)
    {
        if (e.RunnerId == _runnerId)
        {
            UpdateCoinProgress(0, e.TimeToCollect);
        }
    }

    private void HandleIdleRunnerLevelUpEvent(IdleRunner.LevelUpEvent e)
    {
        if (e.Runner.ID == _runnerId)
        {
            _coinsPerMinuteText.text = e.Runner.CoinsPerMinute.ToString();
        }
    }
    
    private void HandleInfoButtonClicked()
    {
        var popup = SingletonGameObject<UIManager>.Instance.OpenPopup<IdleRunnerProfileController>(scrimOption: UIManager.ScrimOption.CreateAndAddToScrim, suppressScrimTransition: true);
        popup.Init(_runnerId);
    }

    private void HandleLevelUpButtonClicked()
    {
        var popup = SingletonGameObject<UIManager>.Instance.OpenPopup<IdleRunnerLevelUpController>(scrimOption: UIManager.ScrimOption.CreateAndAddToScrim, suppressScrimTransition: true);
        popup.Init(_runnerId);
    }
    public void ShowToolTip()
    {
        // Shown only for a card that is locked but whose XP requirement is already met.
        if (_locked && _available)
        {
            _toolTip.SetActive(true);
        }
    }
    
    public void HideToolTip()
    {
        _toolTip.SetActive(false);
    }
    
    public void EnableRaycastTarget(bool toggle)
    {
        // Includes this GameObject's own Image, if it has one, but skips inactive children, as
        // GetComponentsInChildren does by default.
        foreach (var image in GetComponentsInChildren<Image>())
        {
            image.raycastTarget = toggle;
        }
    }
    
    private void Awake()
    {
        _rect = GetComponent<RectTransform>();
        _selectButton.onClick.AddListener(HandleSelectButtonClick);
        _infoButton.onClick.AddListener(HandleInfoButtonClicked);
        _levelUpButton.onClick.AddListener(HandleLevelUpButtonClicked);
        
        Events.Instance.AddListener<SelectEvent>(HandleSelectEvent);
        Events.Instance.AddListener<IdleRunner.UpdateEvent>(HandleIdleRunnerUpdateEvent);
        Events.Instance.AddListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
        Events.Instance.AddListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }

    private void Update()
    {
        if (_toolTip.activeInHierarchy && Input.GetMouseButtonDown(0))
        {
            _toolTip.SetActive(false);
        }

        if (!_selected)
        {
            _panelCickedCounter = 1;
        }
        
        // A left press outside this card's rect closes the info view, except while a level-up
        // keeps it open.
        if ((!RectTransformUtility.RectangleContainsScreenPoint(_rect, Input.mousePosition, Camera.main)) &&  Input.GetMouseButtonDown(0) &&  !_levelUp )
        {
            _controller.SetBool(INFO, false);
            _panelCickedCounter++;
        }
    }

    private void OnDestroy()
    {
        _selectButton.onClick.RemoveListener(HandleSelectButtonClick);
        _infoButton.onClick.RemoveListener(HandleInfoButtonClicked);
        _levelUpButton.onClick.RemoveListener(HandleLevelUpButtonClicked);
        
        Events.Instance.RemoveListener<SelectEvent>(HandleSelectEvent);
        Events.Instance.RemoveListener<IdleRunner.UpdateEvent>(HandleIdleRunnerUpdateEvent);
        Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
        Events.Instance.RemoveListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }
}
