/*
 * Ends the sequence item when a SequenceEvent reports SEQUENCE_ITEM_CINEMATIC_PAUSED; other
 * sequence events are ignored.
 */
using UnityEngine;

public class WaitForCinematicPause : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
    }

    private void OnSequenceEvent(SequenceEvent eventMessage) {
        if (eventMessage.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED) {
            // Unsubscribes before stopping, so a second paused event raised before Disable runs
            // cannot reach this handler again.
            Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
            StopSequenceItem();
        }
    }
}
