using EvtaTix.Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a rewarded video for a placement (extra moves, ...) inside a popup. It shows only while
/// the ads manager has a video to play there.
/// </summary>
public class AdsWidget : WidgetController
{
    [SerializeField] private Button _watchButton = null;

    public RewardedVideoPlacement Placement { get; private set; }

    public void Init(RewardedVideoPlacement placement)
    {
        Placement = placement;
        Init();
        TransitionIn();
    }

    public void EnableInteractables(bool enable)
    {
        SetInteractablesEnabled(enable);
        if (_watchButton != null)
        {
            _watchButton.interactable = enable;
        }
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
