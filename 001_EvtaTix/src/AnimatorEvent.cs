using UnityEngine;

/// <summary>
/// An animator entered or left a state (raised by state machine behaviours such as
/// SlideInTextAnimBehaviour); listeners filter by SourceAnimator.
/// </summary>
public class AnimatorEvent : GameEvent
{
    public enum EventType
    {
        STATE_ENTER,
        STATE_EXIT
    }

    public EventType Event;
    public Animator SourceAnimator;
    public AnimatorStateInfo SourceStateInfo;
    public int SourceLayerIndex;
}
