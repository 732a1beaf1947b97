using EvtaTix.Constants;

/// <summary>
/// Moves the map camera to the highest unlocked level or buildable, optionally after the level
/// marker animation ends.
/// </summary>
public class Map3DCameraMoveToNextLevel : SequenceItem {

    #region Exposed inspector variables
    [UnityEngine.SerializeField] private bool _waitForMoveToComplete; // set to false to move next sequence item immediately
    [UnityEngine.SerializeField] private bool _showMarkerUI;
    [UnityEngine.SerializeField] private bool _suppressHUDFade; // true to not allow HUDFade to be called after marker animation
    [UnityEngine.SerializeField] private bool _getBuildableMarker;
    [UnityEngine.SerializeField] private bool _waitForLevelMarkerAnimation;
    /// <summary>
    /// Any value of zero or below keeps the default duration; for example 2.5 moves in 2.5 seconds.
    /// </summary>
    [UnityEngine.SerializeField] private float _moveTimeOverride = -1f;
    #endregion

    #region Private Variables
    private MapMarker _targetMarker;
    #endregion

    #region Private Methods
    protected override void Enable() {
        if (_waitForLevelMarkerAnimation) {
            // The move is deferred until the marker animation event; the listener is removed on
            // first receipt.
            Events.Instance.AddListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
        }
        else {
            TransitionToNextMarker();
        }
    }

    private void TransitionToNextMarker() {
        // Get the next available Marker. This is because if you die and have ressurrect - we should
        // go back to the level that we are currently on, rather than the next
        int nextLevel;
        // Uses the highest unlocked marker, not current plus one, so after a resurrect the camera
        // returns to the current level.
        if (!_getBuildableMarker) {
            nextLevel = SingletonGameObject<MapController>.Instance.GetHighestUnlockedMarkerId();
        }
        else {
            nextLevel = SingletonGameObject<MapController>.Instance.MapRegionData.GetHighestUnlockedBuildable(true).MarkerId;
        }
        _targetMarker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(nextLevel);
        System.Action MoveCallback = null;

        if (_waitForMoveToComplete) {
            MoveCallback = OnMoveComplete;
        }

        float moveTime = Constants.MoveCameraToMarkerDuration;
        // override move time if it's set to positive
        if (_moveTimeOverride > 0) {
            moveTime = _moveTimeOverride;
        }

        SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(nextLevel, moveTime, true, true, Constants.MoveCameraToMarkerDelay, true, _showMarkerUI, MoveCallback);
        Events.Instance.Raise(new RunToLevelMarkerEvent(_targetMarker));

        // if the user doesn't have to wait for the move to complete, complete the sequence immediately
        // otherwise rely on move callback to complete the sequence
        if (!_waitForMoveToComplete) {
            // Calls the completion path directly so marker UI and HUD suppression still happen
            // when not waiting.
            OnMoveComplete();
        }
    }

    protected override void Disable() {
        // Also covers the case where the item is disabled before the animation event arrives.
        Events.Instance.RemoveListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
    }
    #endregion

    #region Callbacks
    private void OnMoveComplete() {
        if (_showMarkerUI) {
            SingletonGameObject<MapController>.Instance.ShowMarkerUI(_targetMarker);
        }

        // Raised after the move so a later HUD fade triggered by the marker animation is
        // suppressed.
        if (_suppressHUDFade) {
            Events.Instance.Raise(new SuppressFadeHud());
        }

        StopSequenceItem();
    }

    private void OnLevelMarkerAnimationComplete(LevelMarkerAnimationCompleteEvent msg) {
        Events.Instance.RemoveListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
        TransitionToNextMarker();
    }
    #endregion
}
