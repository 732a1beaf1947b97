/*
 * Records whether a NewCharacterConfirmedEvent arrives after Enable. When popup setup runs, it
 * ends the item if one arrived; otherwise it raises SEQUENCE_TERMINATE for its own SequenceId. The
 * listener is removed in RemovePopupUI, not in Disable.
 */
using UnityEngine;

public class WaitForCharacterSelectOrZeroPopups : SequenceItemPopupUI {

    private bool _newCharacter;

    protected override void Enable() {
        Events.Instance.AddListener<NewCharacterConfirmedEvent>(OnNewCharacterConfirmedEvent);
        // The listener is added before base.Enable runs.
        base.Enable();
    }

    protected override void SetupPopupUI(GameObject popupRoot = null) {
        if (_newCharacter) {
            StopSequenceItem();
        } else {
            Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId });
        }
    }

    protected override void RemovePopupUI() {
        Events.Instance.RemoveListener<NewCharacterConfirmedEvent>(OnNewCharacterConfirmedEvent);
    }

    protected override void SetupController() {
    }

    private void OnNewCharacterConfirmedEvent(NewCharacterConfirmedEvent msg) {
        _newCharacter = true;
    }
}
