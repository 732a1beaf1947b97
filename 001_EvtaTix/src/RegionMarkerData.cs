/*
 * Base of the three marker kinds in a region. Parse turns one JSON marker entry into a
 * LevelMarkerData, BuildableMarkerData or ExitMarkerData. Region verification later links markers
 * into a dependency tree through DependentMarkers and numbers them with Order.
 */
using System.Collections.Generic;
using EvtaTix.Utilities;

public abstract class RegionMarkerData
{
    /// <summary>
    /// One flat shape shared by every marker kind; each subclass constructor reads only the fields
    /// it uses.
    /// </summary>
    public class JsonSchema
    {
        public string localizedNameKey;
        public string localizedDescriptionKey;
        public int levelId;
        public string buildableItemName;
        public int targetRegionId;
        public int dependsOnMarkerId;
        public string oneTimeLevelSequence;
        public int displayNumber;
        public bool triggerFlyByNotification;
        public bool isLastInMap;
        public string extraMarkerPrefab;
        public bool accessToSidePath;
        public bool hasCinematic;
        public bool isSidePath;
        public bool optionalBuildable;
        public string onWinMapSequence;
    }

    public enum Type
    {
        LevelMarker,
        BuildableMarker,
        ExitMarker
    }

    protected RegionMarkerData(int markerId, int dependsOnMarkerId)
    {
        MarkerId = markerId;
        DependsOnMarkerId = dependsOnMarkerId;
        DependentMarkers = new List<RegionMarkerData>();
    }

    /// <summary>
    /// The kind is chosen by precedence: nonzero levelId first, then a non-empty buildableItemName,
    /// then a nonzero targetRegionId. Conflicts are logged but not rejected, so levelId 5 together
    /// with a buildable name yields a LevelMarkerData. A node with none of the three logs two
    /// errors and returns null.
    /// </summary>
    public static RegionMarkerData Parse(string _markerId, RegionMarkerData.JsonSchema markerNode)
    {
        int markerId;
        if (!int.TryParse(_markerId, out markerId))
        {
            DebugLog.LogError("Error processing marker entry data: " + _markerId);
            return null;
        }

        string buildableItemName = markerNode.buildableItemName;
        int levelId = markerNode.levelId;
        int targetRegionId = markerNode.targetRegionId;

        if (levelId == 0 && string.IsNullOrEmpty(buildableItemName) && targetRegionId == 0)
        {
            DebugLog.LogError("Region marker must define one of either level or buildable, or be an exit marker" + markerId);
        }
        if (levelId != 0 && !string.IsNullOrEmpty(buildableItemName))
        {
            DebugLog.LogError("Region marker must define either level or buildable (not both!) " + markerId);
        }

        if (levelId != 0)
        {
            return new LevelMarkerData(markerId, markerNode);
        }

        if (!string.IsNullOrEmpty(buildableItemName))
        {
            return new BuildableMarkerData(markerId, markerNode);
        }

        if (targetRegionId != 0)
        {
            return new ExitMarkerData(markerId, markerNode);
        }

        DebugLog.LogError("Region marker data was of none of the supported types. Check syntax and required values " + markerId);
        return null;
    }

    public int MarkerId { get; private set; }

    // this is set later (when loading)
    public int Order { get; set; }

    /// <summary>
    /// 0 marks the region's starting marker; any other value must be another marker id in the same
    /// region.
    /// </summary>
    public int DependsOnMarkerId { get; private set; }

    public string ExtraMarkerPrefab { get; protected set; }
    
    /// <summary>
    /// Empty after construction; RegionDataManager.VerifyData fills it with the markers that name
    /// this one as their parent.
    /// </summary>
    public List<RegionMarkerData> DependentMarkers { get; private set; }
}
