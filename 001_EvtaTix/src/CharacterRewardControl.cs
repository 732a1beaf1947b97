using AssetBundles;
using Pantheon;
using System;
using UnityEngine;
using UnityEngine.UI;
using static IdleRunner;

/*
 * Called from the IdleUpgradesPanelController and the IdleNewCharacterGiftPanelController
 * Used in either a scroll list or as a single reward control.
 */
public class CharacterRewardControl : ItemRewardControl
{
    /// <summary>
    /// Raised through the global Events bus; every card listens, and only the card whose token id
    /// matches TokenId reacts.
    /// </summary>
    public class UIEvent : GameEvent
    {
        public enum EventType
        {
            None = 0,
            BringToFront,
            SendToBack,
            UpdateStats,
            UpdateLevel,
        }

        public string TokenId { get; set; }
        public EventType Type { get; set; }
        /// <summary>
        /// Used only by BringToFront: the card tweens to this transform's world position and local
        /// scale.
        /// </summary>
        public RectTransform Target { get; set; }
    }

    [SerializeField]
    private Text _levelText;
    [SerializeField]
    private GameObject _progressBarGameObject;
    [SerializeField]
    private Image _progressBar;
    [SerializeField]
    private Text _progressBarText;

    [SerializeField]
    private Animator _controller;
    [SerializeField]
    private GameObject _newBanner;
    [SerializeField]
    private GameObject _amountParent;
    [SerializeField]
    private GameObject _levelUpIndicator;
    [SerializeField]
    private float _transitionSpeed = 1.0f;

    /// <summary>
    /// Hashes are computed once per instance so SetBool does not hash the parameter name on every
    /// call.
    /// </summary>
    private readonly int LOCKED = Animator.StringToHash("Locked");
    private readonly int LEVELUP = Animator.StringToHash("LevelUp");

    private string _tokenId = string.Empty;
    private bool _hasJustBeenUnlocked = false;
    private bool _hasLevelledUp = false;
    private bool _isReadyToLevelUp = false;
    private LevelProgressSnapshot _before;
    private LevelProgressSnapshot _after;

    // These are changed when animating in
    // That way the moving back is smooth while the control will reorder in the scroll window
    // The original position and scale values are used
    private Vector3 _startPosition = Vector3.zero;
    private Vector3 _startScale = Vector3.zero;

    /// <summary>
    /// UpdateUI runs before base.Init so the level, bar and banner are set when the base control
    /// takes over; with no GameManager or idle manager the snapshots stay at their defaults.
    /// </summary>
    public override void Init(ItemEntry itemData, int amount, Type type = Type.Other)
    {
        _tokenId = itemData.ContentKey;
        // Defaulting the before and after info with the current info.
        // Better to have the same data here rather than breaking the flow
        // We are potentially animating out from the reward popup so the player is facing us either way.
        // They will not noticed the info has been wrong
        //
        // Also note that in theory we can (manually) hide the id token but I have not seen that happen
        if (SingletonGameObject<GameManager>.Exists &&
            SingletonGameObject<GameManager>.Instance.IdleModeManager != null)
        {
            UpdateUI(SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerByTokenId(_tokenId), itemData);
        }
        base.Init(itemData, amount, Type.Character);
    }

    /// <summary>
    /// Entry point for a runner that is already known; the shown amount is always zero here.
    /// </summary>
    public void Init(IdleRunner runner)
    {
        _tokenId = runner.TokenID;
        ItemEntry itemEntry = ContentManager.Instance.GetItem(_tokenId);
        UpdateUI(runner, itemEntry);
        base.Init(itemEntry, 0, Type.Character);
    }

    /// <summary>
    /// Hides this card's own bar and copies the current level, fill and text onto the count
    /// control, then redirects the three fields to it so later UpdateBar and AnimateBar calls draw
    /// there.
    /// </summary>
    public void UseSurrogateProgressBar()
    {
        // Warning, this sets the text on the parent to the level up text so you should always be using the parents text tables
        _progressBarGameObject.SetActive(false);

        CharacterCountControl asCharacterCountControl = CountControl as CharacterCountControl;
        if (asCharacterCountControl != null)
        {
            if (_levelText != null)
            {
                asCharacterCountControl.LevelText.text = _levelText.text;
            }
            if (_progressBar != null)
            {
                asCharacterCountControl.ProgressBar.fillAmount = _progressBar.fillAmount;
            }
            if (_progressBarText != null)
            {
                asCharacterCountControl.ProgressBarText.text = _progressBarText.text;
            }
            _levelText = asCharacterCountControl.LevelText;
            _progressBar = asCharacterCountControl.ProgressBar;
            _progressBarText = asCharacterCountControl.ProgressBarText;
        }
    }

    /// <summary>
    /// Stores the before and after snapshots and shows the before state; UpdateStats later animates
    /// from it to the after state. A null runner keeps the previous snapshots.
    /// </summary>
    private void UpdateUI(IdleRunner runner, ItemEntry characterToken)
    {
        if (runner != null)
        {
            // Treated as just unlocked only at level 1 with exactly one token, so the first token
            // that unlocks the character hides the amount and shows the New banner.
            _hasJustBeenUnlocked = runner.Snapshot.Level == 1 && runner.TokenCount == 1;
            SetupJustUnlockedElements(_hasJustBeenUnlocked);
            _hasLevelledUp = runner.Snapshot.HasLevelledUp;
            _isReadyToLevelUp = runner.Snapshot.IsReadyToLevelUp;
            // The level-up indicator always starts hidden here, whatever _isReadyToLevelUp holds;
            // AnimateBar re-shows it on the count control once the bar finishes.
            SetupReadyToLevelUpElements(false);

            _before = runner.SnapshotBefore;
            _after = runner.Snapshot;
        }
        else
        {
            Debug.LogFormat("Runner is null");
        }

        // Always starts on before
        if (_levelText != null)
        {
            _levelText.text = _before.Level.ToString();
        }

        UpdateState();
        UpdateBar(_before);
    }

    private void SetupJustUnlockedElements(bool hasJustBeenUnlocked)
    {
        if (_amountParent != null)
        {
            _amountParent.SetActive(!hasJustBeenUnlocked);
        }
    }

    private void SetupReadyToLevelUpElements(bool isReadyToLevelUp)
    {
        if (_levelUpIndicator != null)
        {
            _levelUpIndicator.SetActive(isReadyToLevelUp);
        }
    }

    private void UpdateState()
    {
        if (_newBanner != null)
        {
            _newBanner.SetActive(_hasJustBeenUnlocked);
        }

        if (_controller != null)
        {
            _controller.SetBool(LOCKED, _hasJustBeenUnlocked);
            _controller.SetBool(LEVELUP, _hasLevelledUp);
        }
    }

    /// <summary>
    /// Bar values are always measured against from.TokensRequiredToLevelUp, so a fill past that
    /// count goes above 1 during the tween.
    /// </summary>
    private void AnimateBar(LevelProgressSnapshot from, LevelProgressSnapshot to, bool hasJustBeenUnlockedOrLevelledUp = false)
    {
        int startToken = from.TokenCount;
        int endToken = to.TokenCount;

        if (hasJustBeenUnlockedOrLevelledUp)
        {
            // After an unlock or level-up the bar restarts from empty.
            startToken = 0;
        }

        // At max level, or when the new count is zero (tokens spent on a level-up), the bar fills
        // to the old level's requirement; for example 3/10 before and 0 after tweens 3 to 10, then
        // UpdateBar(to) shows the new level.
        if (to.AtMaxLevel || to.TokenCount == 0)
        {
            endToken = from.TokensRequiredToLevelUp;
        }

        // Cancels an earlier bar tween on this object so two tweens never write the bar at once
        // and a stale completion does not overwrite the new state.
        LeanTween.cancel(this.gameObject);
        Action completed = () => { UpdateBar(to); };
        CharacterCountControl charCounter = CountControl as CharacterCountControl;
        if (charCounter != null)
        {

            charCounter.SetupReadytoLevelUpElements(false);
            completed += () => { charCounter.SetupReadytoLevelUpElements(_isReadyToLevelUp); };
        }
        // Equal start and end values would give an empty tween, so the completion runs right away
        // instead.
        if (endToken != startToken)
        {
            LeanTween.value(this.gameObject, (float val) =>
            {
                if (_progressBar != null)
                {
                    _progressBar.fillAmount = val / from.TokensRequiredToLevelUp;
                }
                if (_progressBarText != null)
                {
                    _progressBarText.text = string.Format("{0}/{1}", (int)val, from.TokensRequiredToLevelUp);
                }
            },
            startToken, endToken, 2.0f)
                .setOnComplete(completed)
            .setEaseInSine();
        }
        else
        {
            // No animation needed
            completed();
        }
    }

    /// <summary>
    /// With hasJustBeenUnlockedOrLevelledUp the bar shows full, e.g. 10/10, rather than the current
    /// count.
    /// </summary>
    private void UpdateBar(LevelProgressSnapshot snapshot, bool hasJustBeenUnlockedOrLevelledUp = false)
    {
        if (snapshot.AtMaxLevel)
        {
            if (_progressBar != null)
            {
                _progressBar.fillAmount = 1.0f;
            }
            if (_progressBarText != null)
            {
                _progressBarText.text = LocalizationManager.GetString("LevelMax");
            }
        }
        else
        {
            int tokenCount = hasJustBeenUnlockedOrLevelledUp ? snapshot.TokensRequiredToLevelUp : snapshot.TokenCount;
            if (_progressBar != null)
            {
                // The upper clamp bound is the requirement, not 1, so counts above the requirement
                // can push fillAmount past 1; Image.fillAmount itself clamps to 0..1.
                _progressBar.fillAmount = Mathf.Clamp((float)tokenCount / snapshot.TokensRequiredToLevelUp, 0, snapshot.TokensRequiredToLevelUp);
            }
            if (_progressBarText != null)
            {
                _progressBarText.text = string.Format("{0}/{1}", tokenCount, snapshot.TokensRequiredToLevelUp);
            }
        }
    }

    private void HandleUIEvent(UIEvent e)
    {
        if (e.TokenId == _tokenId)
        {
            if (e.Type == UIEvent.EventType.BringToFront)
            {
                // Must run before the tweens start, or SendToBack would return to a half-animated
                // position and scale.
                StoreStartState();
                // This is done from the IdleUpgradesScrollWindowController's ScrollRect

                RectTransform asRectTransform = GetComponent<RectTransform>();
                if (asRectTransform != null)
                {
                    // This scales the scroll list element, animating in, which will add space to the scroll window
                    // Hope it's not obtrusive but it can't just pop out, there's to much scroll content
                    // If you want to clip, you need to add use a inner clip-rect or mask hierarchy
                    SingletonGameObject<ScrimController>.Instance.AddGameObjectToActiveScrimLayer(gameObject);
                    LeanTween.scale(asRectTransform, e.Target.localScale, _transitionSpeed);
                }

                // This moves the scroll list element, animating it to the target position
                // We override everything else (think 0th sibling and reordering a layout)
                LeanTween.move(this.gameObject, e.Target.gameObject.transform.position, _transitionSpeed);
            }
            else if (e.Type == UIEvent.EventType.SendToBack)
            {
                RectTransform asRectTransform = GetComponent<RectTransform>();
                if (asRectTransform != null)
                {
                    LeanTween.scale(asRectTransform, _startScale, _transitionSpeed);
                }

                LeanTween.move(this.gameObject, _startPosition, _transitionSpeed).
                    setOnComplete(() =>
                    {
                        // The card leaves the scrim only after the move back ends, so it stays on
                        // top for the whole return tween.
                        SingletonGameObject<ScrimController>.Instance.RemoveGameObjectFromScrim(gameObject, false, true);
                    });

                // Note: I did a version where I kept the transform around in an instance variable and then re-parented
                // This worked ok but involved two( or three?) gameObjects and seemed overly complicated
                // I ended up going with letting the scroll window handle it internally and an on destroy


            }
            else if (e.Type == UIEvent.EventType.UpdateLevel)
            {
                if(SingletonGameObject<GameManager>.Exists &&
                    SingletonGameObject<GameManager>.Instance.IdleModeManager != null)
                {                 
                    // The card now shows the after level, so the New banner and level-up animator
                    // flags are cleared.
                    _hasJustBeenUnlocked = false;
                    _hasLevelledUp = false;
                    if (_levelText != null)
                    {
                        _levelText.text = _after.Level.ToString();
                    }
                    UpdateState();
                    UpdateBar(_after);
                }
            }
            else if (e.Type == UIEvent.EventType.UpdateStats)
            {
                if (SingletonGameObject<GameManager>.Exists &&
                    SingletonGameObject<GameManager>.Instance.IdleModeManager != null)
                {
                    // This happens while the panel is showing so you are seeing it
                    // It's assumed we've faded out the character/popup before this event is raised
                    AnimateBar(_before, _after, _hasJustBeenUnlocked || _hasLevelledUp);

                }
            }
        }
    }

    private void StoreStartState()
    {
        _startPosition = transform.position;

        RectTransform asRectTransform = GetComponent<RectTransform>();
        if (asRectTransform != null)
        {
            _startScale = asRectTransform.localScale;
        }

    }

    /// <summary>
    /// Listening from Awake means inactive cards that have woken still receive events; OnDestroy
    /// removes the handler so the bus keeps no reference to a destroyed card.
    /// </summary>
    private void Awake()
    {
        Events.Instance.AddListener<UIEvent>(HandleUIEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<UIEvent>(HandleUIEvent);
    }
}
