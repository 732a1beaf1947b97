/// <summary>
/// Ends the sequence item when a BoardStateEvent reports LEAVING_MATCHABLE; other board state
/// events are ignored.
/// </summary>
public class WaitUntilLeavingMatchableState : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<BoardStateEvent>(BoardStateEventHandler);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<BoardStateEvent>(BoardStateEventHandler);
    }

    private void BoardStateEventHandler(BoardStateEvent msg) {
        if (msg.Event == BoardStateEvent.StateEvent.LEAVING_MATCHABLE) {
            StopSequenceItem();
        }
    }
}
