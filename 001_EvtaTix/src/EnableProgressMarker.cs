/// <summary>
/// Shows or hides the progress controller's FTUE marker object according to the inspector flag,
/// does nothing if no controller exists, and then finishes.
/// </summary>
public class EnableProgressMarker : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _enable;
    #endregion

    #region Private Methods
    protected override void Enable() {
        if(SingletonGameObject<ProgressMarkerController>.Exists) {
            SingletonGameObject<ProgressMarkerController>.Instance.FTUEMarker.SetActive(_enable);
        }

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
