/*
 * Waits until the board is in the state class chosen by StateToWaitFor, comparing types. If the
 * board is already in that state on Enable, the item ends at once without subscribing; otherwise
 * it listens for STATE_CHANGED events with a matching CurrentStateType.
 */
using UnityEngine;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;

public class WaitForGameState : SequenceItem {

    [SerializeField] private State StateToWaitFor;

    protected override void Enable() {
        if (SingletonGameObject<BoardManager>.Instance.GetBoardState() == GetType(StateToWaitFor)) {
            StopSequenceItem();
        } else {
            Events.Instance.AddListener<BoardStateEvent>(BoardStateEventHandler);
        }
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<BoardStateEvent>(BoardStateEventHandler);
    }

    private void BoardStateEventHandler(BoardStateEvent msg) {
        if (msg.Event == BoardStateEvent.StateEvent.STATE_CHANGED && msg.CurrentStateType == GetType(StateToWaitFor)) {
            StopSequenceItem();
        }
    }

    /// <summary>
    /// Maps each State value to the board state class of the same name; for example, State.Swapping
    /// yields typeof(Swapping).
    /// </summary>
    private System.Type GetType(State state) {
        switch (state) {
            case State.Unstable: return typeof(Unstable);
            case State.Stable: return typeof(Stable);
            case State.Matchable: return typeof(Matchable);
            case State.Swapping: return typeof(Swapping);
            case State.Boosting: return typeof(Boosting);
            case State.Preparation: return typeof(Preparation);
            case State.Matching: return typeof(Matching);
            case State.Success: return typeof(Success);
            case State.Fail: return typeof(Fail);
            case State.End: return typeof(End);
        }
        // Reached only for a value outside the ten named cases.
        DebugLog.LogError("Unknown State: " + state);
        return null;
    }

    /// <summary>
    /// Unity serializes enums by their underlying integer, so reordering these values changes which
    /// state saved assets select.
    /// </summary>
    private enum State {
        Unstable,
        Stable,
        Matchable,
        Swapping,
        Boosting,
        Preparation,
        Matching,
        Success,
        Fail,
        End
    }
}
