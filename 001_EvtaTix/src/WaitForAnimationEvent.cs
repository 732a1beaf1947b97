/// <summary>
/// Ends the sequence item on the first SequenceAnimationEvent raised while subscribed, whatever
/// that event contains.
/// </summary>
public class WaitForAnimationEvent : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<SequenceAnimationEvent>(OnAnimationEvent);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<SequenceAnimationEvent>(OnAnimationEvent);
    }

    private void OnAnimationEvent(SequenceAnimationEvent ev) {
        StopSequenceItem();
    }
}
