using EvtaTix.Constants;

/// <summary>
/// Moves the map camera to a fixed marker and raises a run-to-marker event for it.
/// </summary>
public class Map3DCameraMoveToLevel : SequenceItem {

    #region Exposed inspector variables
    [UnityEngine.SerializeField] private bool _waitForMoveToComplete; // set to false to move next sequence item immediately
    [UnityEngine.SerializeField] private bool _showMarkerUI;
    [UnityEngine.SerializeField] private bool _showUIImmediately;    // set to true to not render the outro text
    [UnityEngine.SerializeField] private int _markerId;
    #endregion

    #region Private Methods
    protected override void Enable() {
        MapMarker targetMapMarker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(_markerId);
        System.Action MoveCallback = null;

        if (_waitForMoveToComplete) {
            MoveCallback = OnMoveComplete;
        }

        // Without waiting, the callback is null and the item finishes below while the camera is
        // still moving.
        SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(_markerId, Constants.MoveCameraToMarkerDuration, true, true, Constants.MoveCameraToMarkerDelay, true, _showMarkerUI, MoveCallback);
        Events.Instance.Raise(new RunToLevelMarkerEvent(targetMapMarker));

        // Shows the marker UI now, in addition to any UI shown by the move itself when
        // _showMarkerUI is set.
        if (_showUIImmediately && SingletonGameObject<MapController>.Exists) {
            SingletonGameObject<MapController>.Instance.ShowMarkerUI(targetMapMarker);
        }

        // if the user doesn't have to wait for the move to complete, complete the sequence immediately
        // otherwise rely on move callback to complete the sequence
        if (!_waitForMoveToComplete) {
            StopSequenceItem();
        }
    }

    protected override void Disable() { }   
    #endregion

    #region Callbacks
    private void OnMoveComplete() {
        StopSequenceItem();
    }
    #endregion
}
