/*
 * Sequence step that waits for the MULTI_BOARD_DONE_SCROLLING board state event and then stops.
 * Other board state events are ignored, and the listener exists only while the step is enabled.
 */
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using EvtaTix.Match.Social;
using UnityEngine;

public class BoardScrollWaitItem : SequenceItem
{
    protected override void Enable()
    {
        Events.Instance.AddListener<BoardStateEvent>(BoardStateEventHandler);
    }

    protected override void Disable()
    {
        Events.Instance.RemoveListener<BoardStateEvent>(BoardStateEventHandler);
    }

    private void BoardStateEventHandler(BoardStateEvent msg)
    {
        if (msg.Event == BoardStateEvent.StateEvent.MULTI_BOARD_DONE_SCROLLING)
            StopSequenceItem();
    }
}
