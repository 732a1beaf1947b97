using System.Collections;
using UnityEngine;

/// <summary>
/// The top screen where the demon monkey guards the idol: it reacts to the player's matches (big
/// ones daze it while bonuses are allowed) and plays the end and danger scenes.
/// </summary>
public class DemonMonkeyGameMode : PantheonGameMode
{
    private const float SceneDuration = 1.0f;

    [SerializeField] private DemonMonkey _demonMonkey = null;

    /// <summary>
    /// Bonus-making matches daze the monkey.
    /// </summary>
    public bool AllowBonus { get; set; } = true;

    protected override void Awake()
    {
        base.Awake();
        Events.Instance.AddListener<BoardReadyEvent>(OnBoardReady);
    }

    protected override void Start()
    {
        base.Start();
        if (_demonMonkey != null)
        {
            _demonMonkey.GameMode = this;
            _demonMonkey.DoIntro();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Events.Instance.RemoveListener<BoardReadyEvent>(OnBoardReady);
    }

    private void OnBoardReady(BoardReadyEvent ev)
    {
        OpenGameBoardDoors();
    }

    protected override IEnumerator VictoryCoroutine()
    {
        yield return new WaitForSeconds(SceneDuration);
        NotifyAnimationComplete();
    }

    protected override IEnumerator LossCoroutine()
    {
        yield return new WaitForSeconds(SceneDuration);
        NotifyAnimationComplete();
    }

    protected override IEnumerator EnterDangerCoroutine()
    {
        yield return new WaitForSeconds(SceneDuration);
        NotifyAnimationComplete();
    }

    protected override IEnumerator ExitDangerCoroutine()
    {
        yield return new WaitForSeconds(SceneDuration);
        NotifyAnimationComplete();
    }
}
