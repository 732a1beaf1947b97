using EvtaTix.Match;
using EvtaTix.Match.Core;

/// <summary>
/// Raises a pause or unpause event once the board is in Preparation, waiting for the state change
/// if needed.
/// </summary>
public class PauseInPreparationState : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _pause = true;
    #endregion

    #region Private Methods
    protected override void Enable() {
        // check if the board is currently in preparation state
        if (!SingletonGameObject<BoardManager>.Instance.IsBoardInState<Preparation>()) {
            // Only a STATE_CHANGED into Preparation triggers the event; other board events are
            // ignored.
            Events.Instance.AddListener<BoardStateEvent>(BoardStateEventHandler); // add listener to change state event
        } else {
            SendPauseEvent();
        }
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<BoardStateEvent>(BoardStateEventHandler);
    }

    /// <summary>
    /// The event carries SequenceId so listeners can tell which sequence requested the pause.
    /// </summary>
    private void SendPauseEvent() {
        if (_pause) {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_PREPARATION_STATE_PAUSE, SequenceIdentifier = SequenceId });
        } else {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_PREPARATION_STATE_UNPAUSE, SequenceIdentifier = SequenceId });
        }

        StopSequenceItem();
    }

    #region Callbacks
    private void BoardStateEventHandler(BoardStateEvent msg) {
        // if the board state has changed to preparation, send the event
        if(msg.Event == BoardStateEvent.StateEvent.STATE_CHANGED && msg.CurrentStateType == typeof(Preparation)) {
            SendPauseEvent(); // send pause event after board is in preparation state
        }
    }
    #endregion
    #endregion
}
