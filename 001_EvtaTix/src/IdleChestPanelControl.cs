/*
 * Drives the idle chest panel: it shows location progress, the chest sprite, a coin progress bar
 * and a countdown to the chest reset. Init fills the UI once and starts the countdown. After that,
 * IdleChest update events refresh the UI and reset events can restart the countdown. Tapping a
 * full chest disables the button and asks the idle mode manager to collect the rewards, and the
 * next update decides whether the button comes back.
 */
using System.Collections;
using Pantheon;
using UnityEngine;
using UnityEngine.UI;

public class IdleChestPanelControl : MonoBehaviour
{
    [SerializeField]
    private Localiser _locationText;
    [SerializeField]
    private Button _locationInfoButton;
    [SerializeField]
    private Slider _progressBar;
    [SerializeField]
    private Text _progressText;
    [SerializeField]
    private Text _timeLeftText;
    [SerializeField]
    private Text _openChestText;
    [SerializeField]
    private Image _chestImage;
    [SerializeField]
    private Button _chestButton;
    [SerializeField]
    private Animator _pulseController;
    [SerializeField]
    private Animator _panelController;

    private int _level;
    private int _coinsRequired;
    /// <summary>
    /// Holds the running countdown so a restart can stop it first; it is null before the first
    /// start.
    /// </summary>
    private IEnumerator _timeLeftCoroutine;
    private readonly int PULSE = Animator.StringToHash("Pulse");
    private readonly int CHEST_READY = Animator.StringToHash("Ready");
    public GameObject ChestButton { get { return _chestButton.gameObject; } }

    public void Init(string chestId, string locationId, int coinsCollected, int coinsRequiredForNextLevel)
    {
        // The last argument is used as the number of coins the current chest needs.
        UpdateUI(chestId, locationId, coinsCollected, coinsRequiredForNextLevel);
        StartTimeLeftCoroutine();
    }

    private void StartTimeLeftCoroutine()
    {
        // Stopping the previous countdown keeps two coroutines from writing the same timer text.
        if(_timeLeftCoroutine != null)
        {
            StopCoroutine(_timeLeftCoroutine);
            _timeLeftCoroutine = null;
        }

        _timeLeftCoroutine = UpdateTimeLeftCoroutine();
        StartCoroutine(_timeLeftCoroutine);
    }

    private IEnumerator UpdateTimeLeftCoroutine()
    {
        // The chest is fetched once, but its remaining time is read again on every tick; with no
        // chest the coroutine ends at once.
        IdleChest chest = SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest;
        if (chest != null)
        {
            WaitForSeconds wfs = new WaitForSeconds(1.0f);
            float t = (float)chest.TimeUntilReset.TotalSeconds;
            while (t > 0)
            {
                t = (float)chest.TimeUntilReset.TotalSeconds;

                if (t < 1.0f)
                {
                    _timeLeftText.text = LocalizationManager.GetString("IdleChestTimerEnded");
                    // In the last second the wait shrinks to the time left, clamped at zero, so
                    // the loop ends near the reset instead of up to a second late. For example, t
                    // = 0.4 waits 0.4 s before the next check.
                    wfs = new WaitForSeconds(Mathf.Max(t, 0));
                }
                else
                {
                    _timeLeftText.text = PlayerClockManager.FormatTimeRemaining(chest.TimeUntilReset);
                }

                yield return wfs;
            }
            _timeLeftText.text = LocalizationManager.GetString("IdleChestTimerEnded");

            // This panel's own reset handler also receives this event, but it restarts the
            // countdown only when NeedsReset is false.
            if (chest.NeedsReset)
            {
                Events.Instance.Raise(new IdleChest.ResetEvent() { Type = IdleChest.ResetEvent.EventType.NeedsReset });
            }
        }
    }

    private void UpdateUI(string chestId, string locationId, int coinsCollected, int coinsRequiredForCurrentChest)
    {
        // Makes sure the text animates even if we're turned off. This happens when we recieve new data while being destroyed on exiting the realm
        IdleModeManager idleMode = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        _locationText.UpdateText("IdleRealmProgress", new object[]{ idleMode.IdleChest.LocationIndex, idleMode.IdleChest.LocationCount});

        if (ContentManager.Instance.ContainsItemId(chestId))
        {
            ItemEntry chestItemEntry = ContentManager.Instance.GetItem(chestId);
            _chestImage.sprite = chestItemEntry.ItemSprite;
        }

        // For example, 30 of 40 coins gives 0.75 and shows "30/40" with a pulse, while 50 of 40
        // clamps to 1 and switches to the tap-to-open text.
        float progress = Mathf.Clamp((float)coinsCollected / coinsRequiredForCurrentChest, 0, 1);
        _progressBar.value = progress;

        if (progress == 1.0f)
        {
            _progressText.gameObject.SetActive(false);
            _openChestText.gameObject.SetActive(true);
            _openChestText.text = LocalizationManager.GetString("IdleChestTapToOpen");
        }
        else
        {
            _progressText.gameObject.SetActive(true);
            _openChestText.gameObject.SetActive(false);
            _progressText.text = string.Format("{0}/{1}", coinsCollected, coinsRequiredForCurrentChest);
            _pulseController.SetTrigger(PULSE);
        }

        // The ready animation and the button both follow a full bar, so a partly filled chest
        // can't be tapped.
        _panelController.SetBool(CHEST_READY, progress == 1.0f);
        _chestButton.interactable = progress == 1.0f;
    }

    private void HandleLocationInfoButttonClicked()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<IdleInfoPopupController>(null, UIManager.ScrimOption.CreateAndAddToScrim, true).Init();
    }

    private void HandleChestButttonClicked()
    {
        // Disabling first blocks repeat taps until an update event calls UpdateUI, which turns the
        // button back on only if the bar is full.
        _chestButton.interactable = false;
        SingletonGameObject<GameManager>.Instance.IdleModeManager.CollectChestRewards();
    }

    private void HandleIdleChestUpdateEvent(IdleChest.UpdateEvent e)
    {
        UpdateUI(e.Chest.ChestVisualsId, e.Chest.LocationId, e.Chest.CoinsCollected, e.Chest.CoinsRequired);
    }

    private void HandleIdleChestResetPendingEvent(IdleChest.ResetEvent e)
    {
        // The countdown restarts only after the reset has happened, when the chest no longer needs
        // one.
        if (!SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest.NeedsReset)
        {
            StartTimeLeftCoroutine();
        }
    }

    private void Awake()
    {
        if (_locationInfoButton != null)
        {
            _locationInfoButton.onClick.AddListener(HandleLocationInfoButttonClicked);
        }

        if (_chestButton != null)
        {
            _chestButton.onClick.AddListener(HandleChestButttonClicked);
        }

        Events.Instance.AddListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }

    private void OnDestroy()
    {
        if (_locationInfoButton != null)
        {
            _locationInfoButton.onClick.RemoveListener(HandleLocationInfoButttonClicked);
        }

        if (_chestButton != null)
        {
            _chestButton.onClick.RemoveListener(HandleChestButttonClicked);
        }

        Events.Instance.RemoveListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }

}
