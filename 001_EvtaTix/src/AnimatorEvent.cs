using UnityEngine;

/// <summary>
/// Raised by an animator's state behaviour when one of its states is entered or left, so the
/// objects that run an animation know when a state is done.
/// </summary>
public class AnimatorEvent : GameEvent
{
    public enum EventType
    {
        STATE_ENTER,
        STATE_EXIT
    }

    public Animator SourceAnimator { get; set; }

    public EventType Event { get; set; }

    public AnimatorStateInfo SourceStateInfo { get; set; }

    public int SourceLayerIndex { get; set; }
}
