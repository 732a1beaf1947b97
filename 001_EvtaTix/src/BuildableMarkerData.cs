/// <summary>
/// Marker kind that RegionMarkerData.Parse builds when levelId is 0 and buildableItemName is set.
/// RegionBuildableQuestData treats a quest as done once each listed marker's BuildableItemName has
/// a store balance other than 0.
/// </summary>
public class BuildableMarkerData : RegionMarkerData
{
    public BuildableMarkerData(int markerId, RegionMarkerData.JsonSchema markerNode) : base(markerId, markerNode.dependsOnMarkerId)
    {
        BuildableItemName = markerNode.buildableItemName;

        LocalizedNameKey = markerNode.localizedNameKey;

        IsLastBuildableInMap = markerNode.isLastInMap;

        LocalizedDescriptionKey = markerNode.localizedDescriptionKey;

        OptionalBuildable = markerNode.optionalBuildable;
    }

    public string BuildableItemName { get; private set; }

    public string LocalizedNameKey { get; private set; }

    public string LocalizedDescriptionKey { get; private set; }

    public bool IsLastBuildableInMap { get; private set; }

    public bool OptionalBuildable { get; private set; }
}
