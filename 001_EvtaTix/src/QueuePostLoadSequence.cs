/// <summary>
/// Queues another sequence to be selected after the next load, rather than running it now.
/// </summary>
public class QueuePostLoadSequence : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private string sequenceId;
    #endregion

    #region Private Methods
    protected override void Enable() {
        // this is used for sequences that are waiting on another sequence to load
        // example: pass last level post load event
        //          gives the queued sequence the ability to move to the next level to load, and have that be the sequence that this triggers
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.QUEUE_SELECT_SEQUENCE_POST_LOAD, SequenceIdentifier = sequenceId });
        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
