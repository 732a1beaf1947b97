/*
 * Shows a selected runner's details: its level, token progress toward the next level, coins per
 * minute and a coin bar. Init fills all of it once from a runner. After that, only a
 * SpawnRunnerCoinEvent with the same id changes anything, and it restarts the bar from 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerInfoControl : MonoBehaviour
{
    [SerializeField]
    private Text _levelText;
    [SerializeField]
    private Text _levelProgressText;
    [SerializeField]
    private Slider _levelProgressBar;
    [SerializeField]
    private Text _coinsPerMinuteText;
    [SerializeField]
    private Slider _coinProgressBar;
    [SerializeField]
    private Animator _coinToastController;

    private readonly int TOAST = Animator.StringToHash("Toast");

    private string _runnerId = string.Empty;
    
    public void Init(IdleRunner runner)
    {
        _runnerId = runner.ID;

        // Elapsed share of the coin cycle: a spawn time of 30 with 10 seconds left gives (30 - 10)
        // / 30 ≈ 0.67, so the bar resumes there.
        float startValue = Mathf.Clamp((runner.CoinSpawnTime - runner.TimeLeftToCollectCoin) / runner.CoinSpawnTime, 0, 1);
        UpdateCoinProgress(startValue, runner.TimeLeftToCollectCoin);
        UpdateLevelProgress(runner.Level, runner.AtMaxLevel, runner.TokenCount, runner.TokensRequiredToLevelUp);
        _coinsPerMinuteText.text = runner.CoinsPerMinute.ToString();
    }

    private void UpdateLevelProgress(int level, bool atMaxLevel, int tokenCount, int tokensRequiredToLevelUp)
    {
        _levelText.text = level.ToString();
        
        // At max level the bar is shown full, with the localized "LevelMax" label in place of a
        // token count.
        if (atMaxLevel)
        {
           _levelProgressBar.value = 1;
           _levelProgressText.text = Pantheon.LocalizationManager.GetString("LevelMax");
        }
        else
        {
           // Below max level the bar shows tokens over the requirement, so 3 of 10 gives 0.3 and
           // the label "3/10".
           _levelProgressBar.value = Mathf.Clamp((float)tokenCount / (float)tokensRequiredToLevelUp, 0, tokensRequiredToLevelUp);
           _levelProgressText.text = string.Format("{0}/{1}", tokenCount, tokensRequiredToLevelUp);
        }
    }
    
    private void HandleSpawnRunnerCoinEvent(IdleCoin.SpawnRunnerCoinEvent e)
    {
        if (e.RunnerId == _runnerId)
        {
            UpdateCoinProgress(0, e.TimeToCollect);
        }
    }

    private void UpdateCoinProgress(float startValue, float timeToCollect)
    {
        // Fills to 1 over timeToCollect seconds, then fires the toast and empties the bar until
        // the next coin spawn restarts it.
        LeanTween.value(this.gameObject, startValue, 1, timeToCollect)
            .setOnUpdate(delegate(float v)
            {
                _coinProgressBar.value = v;
            })
            .setOnComplete(delegate()
            {
                _coinToastController.SetTrigger(TOAST);
                _coinProgressBar.value = 0;
            });
    }
    
    private void Awake()
    {
        Events.Instance.AddListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }
}
