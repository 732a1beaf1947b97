/// <summary>
/// The marker at the end of a region's path that leads to the next region
/// (ExitMarkerData.TargetRegionId); tapping it travels there (MapController.OnExitMarkerClicked).
/// </summary>
public class ExitMarker : MapMarker
{
    private void Start()
    {
        RefreshState();
    }
}
