/// <summary>
/// Turns the buildable camera on or off, per the inspector flag, for the highest unlocked buildable
/// marker, then finishes. The call is skipped when no camera system exists.
/// </summary>
public class EnableBuildableCamera : SequenceItem {

    #region Exposed Inspector Variable
    [UnityEngine.SerializeField]
    private bool _enableCamera;
    /// <summary>
    /// Reassigned on every Enable, so it holds the marker used by the latest activation.
    /// </summary>
    private int _markerId; // id of highest unlocked buildable
    #endregion

    #region Private Methods
    protected override void Enable() {
        _markerId = SingletonGameObject<MapController>.Instance.MapRegionData.GetHighestUnlockedBuildable(true).MarkerId;
        
        if(SingletonGameObject<BuildableCameraSystem>.Exists) {
            SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(_markerId, _enableCamera);
        }

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
