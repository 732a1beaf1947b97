using EvtaTix.Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a rewarded video for a placement (extra moves, lives, ...) inside a popup; the popup that
/// added it listens for the ad's events and grants the reward. The watch button works only while
/// the ads manager has a video to play there.
/// </summary>
public class AdsWidget : WidgetController
{
    [SerializeField] private Button _watchButton = null;

    public RewardedVideoPlacement Placement { get; private set; }

    public void Init(RewardedVideoPlacement placement)
    {
        Placement = placement;
        RegisterInteractableElements(_watchButton);
        Init();
        TransitionIn();
        EnableInteractables(true);
    }

    public void EnableInteractables(bool enable)
    {
        SetInteractablesEnabled(enable && SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdAvailable(Placement));
    }

    public void OnWatchButton()
    {
        SetInteractablesEnabled(false);
        SingletonGameObject<GameManager>.Instance.AdsManager.ShowRewardedVideo(Placement);
    }

    public virtual void TransitionIn(WidgetAnimationState state = WidgetAnimationState.EnterEdgeWidgetPortrait)
    {
        SetState(state);
    }

    public virtual void TransitionOut(WidgetAnimationState state = WidgetAnimationState.ExitEdgeWidgetPortrait)
    {
        SetState(state);
    }

    private void SetState(WidgetAnimationState state)
    {
        if (_animator != null)
        {
            _animator.SetTrigger(state.ToString());
        }
    }
}
