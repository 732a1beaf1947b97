/// <summary>
/// Raises a sequence event of the type chosen in the inspector, with no identifier or other fields
/// set, then finishes at once.
/// </summary>
public class SendSequenceEvent : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private SequenceEvent.EventType _eventType;
    #endregion

    #region Private Methods
    protected override void Enable() {
        Events.Instance.Raise(new SequenceEvent { Event = _eventType });
        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
