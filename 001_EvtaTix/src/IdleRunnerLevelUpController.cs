/*
 * Plays a runner level-up popup in two halves. Init fills the title, full-size icon and stats,
 * triggers the power-up animation and, one step later, asks the manager to claim the next level.
 * The level-up event for this runner then starts the second half, which shows the level-up,
 * refreshes the stats and ends the animation, each a step apart.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerLevelUpController : PopupController
{
    /// <summary>
    /// Formatted with the runner id, so id "abc" looks up the content item "abcFull".
    /// </summary>
    private const string RUNNER_FULL_ICON_ID = "{0}Full";

    [SerializeField] private Text _titleText = null;
    [SerializeField] private Image _runnerIcon = null;
    [SerializeField] private Button _continueButton = null;
    [SerializeField] private IdleRunnerInfoControl _infoControl = null;
    [SerializeField] private Animator _controller = null;
    [SerializeField] private float _stepTime = 1;

    private readonly int RUNNER_POWER_UP = Animator.StringToHash("RunnerPowerUp");
    private readonly int SHOW_LEVEL_UP = Animator.StringToHash("ShowLevelUp");
    private readonly int END = Animator.StringToHash("End");

    private string _runnerId = string.Empty;

    /// <summary>
    /// Built in Init from _stepTime and shared by both coroutines.
    /// </summary>
    private WaitForSeconds _waitForStep;

    public InteractableUIElement Init(string runnerId)
    {
        _waitForStep = new WaitForSeconds(_stepTime);
        _runnerId = runnerId;

        IdleRunner runner = GameManager.Instance.IdleModeManager.GetRunnerById(_runnerId);
        if (runner != null)
        {
            _titleText.text = Pantheon.LocalizationManager.GetString(runnerId + "_name");

            string runnerFullIconId = string.Format(RUNNER_FULL_ICON_ID, runnerId);
            if (ContentManager.Instance.ContainsItemId(runnerFullIconId))
            {
                ItemEntry entry = ContentManager.Instance.GetItem(runnerFullIconId);
                _runnerIcon.sprite = entry.ItemSprite;
            }

            _infoControl.Init(runner);

            _continueButton.onClick.AddListener(HandleContinueButtonClicked);

            StartCoroutine(LevelUpCoroutine(runner));
        }

        // Registered even when the runner is not found, and removed in OnDestroy.
        Events.Instance.AddListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);

        return base.Init();
    }

    private IEnumerator LevelUpCoroutine(IdleRunner runner)
    {
        _controller.SetTrigger(RUNNER_POWER_UP);

        yield return _waitForStep;

        GameManager.Instance.IdleModeManager.ClaimNextRunnerLevel(_runnerId);
    }

    /// <summary>
    /// Runs only once the manager raises the level-up event for this runner, so the stats shown are
    /// refreshed from the levelled runner the event carries.
    /// </summary>
    private IEnumerator FinishLevelUpCoroutine(IdleRunner runner)
    {
        _controller.SetTrigger(SHOW_LEVEL_UP);

        yield return _waitForStep;

        _infoControl.Init(runner);

        yield return _waitForStep;

        _controller.SetTrigger(END);
    }

    #region Callback Functions

    private void HandleContinueButtonClicked()
    {
        ClosePopup();
    }

    /// <summary>
    /// Level-ups of other runners are ignored.
    /// </summary>
    private void HandleIdleRunnerLevelUpEvent(IdleRunner.LevelUpEvent e)
    {
        if (e.Runner.ID == _runnerId)
        {
            StartCoroutine(FinishLevelUpCoroutine(e.Runner));
        }
    }

    #endregion

    #region Monobehaviour Functions

    public override void OnDestroy()
    {
        _continueButton.onClick.RemoveListener(HandleContinueButtonClicked);
        Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);

        base.OnDestroy();
    }

    #endregion
}
