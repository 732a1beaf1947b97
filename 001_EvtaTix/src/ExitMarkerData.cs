/// <summary>
/// Marker kind that Parse builds when levelId and buildableItemName are unset but targetRegionId is
/// nonzero; CalculateHighestUnlockedRegionId follows TargetRegionId.
/// </summary>
public class ExitMarkerData : RegionMarkerData
{
    public ExitMarkerData(int markerId, RegionMarkerData.JsonSchema markerNode) : base(markerId, markerNode.dependsOnMarkerId)
    {
        TargetRegionId = markerNode.targetRegionId;
        HasCinematic = markerNode.hasCinematic;
    }

    public int TargetRegionId { get; private set; }
    public bool HasCinematic { get; private set; }
}
