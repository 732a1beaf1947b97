/// <summary>
/// Raised by the board's state machine: state changes (with the state types) and the steps
/// inside a state that others wait for.
/// </summary>
public class BoardStateEvent : GameEvent
{
    public enum StateEvent
    {
        STATE_CHANGED,
        STATE_BEGIN,
        ENTER_STATE,
        LEAVING_INIT,
        LEAVING_MATCHABLE,
        PRE_LEVEL_SEQUENCE_COMPLETED,
        MULTI_BOARD_DONE_SCROLLING,
        FIRST_BOARD_PIECE_SELECTED
    }

    public StateEvent Event { get; set; }

    public System.Type PreviousStateType { get; set; }

    public System.Type CurrentStateType { get; set; }
}
