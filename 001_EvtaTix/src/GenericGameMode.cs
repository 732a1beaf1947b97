using System.Collections;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// The board's usual top screen: the player's character opens the board's doors once the board
/// is ready and plays its victory, loss and danger scenes.
/// </summary>
public class GenericGameMode : PantheonGameMode
{
    /// <summary>
    /// How long the character's end and danger scenes last.
    /// </summary>
    private const float SceneDuration = 1.0f;

    protected override void Awake()
    {
        base.Awake();
        Events.Instance.AddListener<BoardReadyEvent>(OnBoardReady);
    }

    protected override void Start()
    {
        base.Start();
        CreatePlayerCharacter();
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

    /// <summary>
    /// The colour of an objective piece's line on the doors (RED_PIECE is red); clear for any other
    /// id.
    /// </summary>
    public static Color GetGemColor(string id)
    {
        switch (id)
        {
            case "RED_PIECE": return Color.red;
            case "YELLOW_PIECE": return Color.yellow;
            case "GREEN_PIECE": return Color.green;
            case "BLUE_PIECE": return Color.blue;
            case "ORANGE_PIECE": return new Color(1f, 0.5f, 0f);
            case "PURPLE_PIECE": return new Color(0.5f, 0f, 0.5f);
            default: return Color.clear;
        }
    }

    /// <summary>
    /// Called when the character's loss scene has played.
    /// </summary>
    public void LossCompleted()
    {
        NotifyAnimationComplete();
    }

    protected override IEnumerator VictoryCoroutine()
    {
        yield return PlayScene("victory");
        NotifyAnimationComplete();
    }

    protected override IEnumerator LossCoroutine()
    {
        yield return PlayScene(EVENT_LOSS_TRIGGER);
        LossCompleted();
    }

    protected override IEnumerator EnterDangerCoroutine()
    {
        yield return PlayScene(ENTER_DANGER_TRIGGER);
        NotifyAnimationComplete();
    }

    protected override IEnumerator ExitDangerCoroutine()
    {
        yield return PlayScene(EXIT_DANGER_TRIGGER);
        NotifyAnimationComplete();
    }

    private IEnumerator PlayScene(string trigger)
    {
        if (_characterAnimator != null)
        {
            _characterAnimator.SetTrigger(trigger);
        }
        yield return new WaitForSeconds(SceneDuration);
    }
}
