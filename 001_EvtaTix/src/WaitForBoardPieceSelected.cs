/// <summary>
/// Ends the sequence item when a BoardStateEvent reports FIRST_BOARD_PIECE_SELECTED; other board
/// state events are ignored.
/// </summary>
public class WaitForBoardPieceSelected : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<BoardStateEvent>(OnBoardStateEvent);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<BoardStateEvent>(OnBoardStateEvent);
    }

    private void OnBoardStateEvent(BoardStateEvent msg) {
        if (msg.Event == BoardStateEvent.StateEvent.FIRST_BOARD_PIECE_SELECTED) {
            StopSequenceItem();
        }
    }
}
