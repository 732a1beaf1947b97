/// <summary>
/// Asks the map to refresh one marker by id, then continues.
/// </summary>
public class RefreshMapMarker : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private int _refreshMapMarkerId;
    #endregion

    #region Private Methods
    protected override void Enable() {
        Events.Instance.Raise(new SequenceEvent { 
            Event = SequenceEvent.EventType.SEQUENCE_ITEM_REFRESH_MAP_MARKER,
            RefreshMarkerID = _refreshMapMarkerId
        });

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
