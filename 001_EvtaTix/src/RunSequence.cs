/// <summary>
/// Raises a select-sequence event naming the configured sequence and finishes without waiting on
/// it.
/// </summary>
public class RunSequence : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private string _sequence;
    #endregion

    #region Private Methods
    protected override void Enable() {
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SELECT_SEQUENCE, SequenceIdentifier = _sequence });
        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}

/// <summary>
/// A plain component, not a sequence item, whose public method raises a SequenceAnimationEvent on
/// each call.
/// </summary>
public class SendSequenceAnimationEvent : UnityEngine.MonoBehaviour {
    public void OnSequenceEvent() {
        Events.Instance.Raise(new SequenceAnimationEvent());
    }
}
