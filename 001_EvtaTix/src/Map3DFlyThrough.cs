/// <summary>
/// Moves the map view between two markers by raising a fly-3D sequence event, and finishes the item
/// from that event's callback. Only when the sequencer's run count is zero or less does it start
/// from the begin marker, use the full duration and block UI and map input. On later runs it flies
/// from the end marker to itself with zero duration. _blockingMapInput carries that choice into
/// OnFlyThroughComplete, so input is unblocked only if it was blocked.
/// </summary>
public class Map3DFlyThrough : SequenceItem {

    #region Exposed inspector variables
    [UnityEngine.SerializeField] private int _beginMarkerId;
    [UnityEngine.SerializeField] private int _endMarkerId; // set the flythrough path end marker
    [UnityEngine.SerializeField] private float _duration;  // set the flythrough duration
    [UnityEngine.SerializeField] private bool _moveProgressMarker;
    #endregion

    #region Private Variables
    private MapMarker _endMarker;
    private bool _blockingMapInput = false;
    #endregion

    #region Private Methods
    protected override void Enable() {
        // get target map marker that the player is going to fly to
        _endMarker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(_endMarkerId);
        
        // declare fly through markers 
        MapMarker flyThroughBeginMarker;
        float flyThroughDuration;

        // if sequence has never ran, we should do the entire flyThrough
        // otherwise, just show the endMarker without any animation
        if (Sequencer.RunCount <= 0) {
            flyThroughBeginMarker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(_beginMarkerId);
            flyThroughDuration = _duration;
            
            // Input is blocked both in the UI manager and, through the block-input event, for its
            // listeners; OnFlyThroughComplete undoes both in reverse order.
            SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
            _blockingMapInput = true;        
        } else {
            flyThroughBeginMarker = _endMarker;
            // Begin and end are the same marker and the duration is 0, but the event is still
            // raised and its callback still ends the item.
            flyThroughDuration = 0f;
            _blockingMapInput = false;
        }

        // Fly through
        if (flyThroughBeginMarker != null && _endMarker != null) {
            Events.Instance.Raise(new SequenceEvent {
                Event = SequenceEvent.EventType.SEQUENCE_ITEM_FLY_3D_SCENE,
                Fly3DBeginMarker = flyThroughBeginMarker,
                Fly3DEndMarker = _endMarker,
                Fly3DDuration = flyThroughDuration,
                MoveProgressMarker = _moveProgressMarker,
                callback = OnFlyThroughComplete
            });
        } else {
            // If either marker lookup returned null, no event is raised and the item completes
            // directly, still releasing any input block taken above.
            OnFlyThroughComplete();
        }
    }

    #region Callbacks
    private void OnFlyThroughComplete() {
        if (_blockingMapInput) {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
            SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
        }

        StopSequenceItem();
    }
    #endregion

    protected override void Disable() { }
    #endregion
}
