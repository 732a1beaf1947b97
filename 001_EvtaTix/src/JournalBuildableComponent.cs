using I2.Loc;
using UnityEngine;

/// <summary>
/// One entry of the journal's trophy page: a region's buildable shown as a small polaroid.
/// </summary>
public class JournalBuildableComponent : ComponentController
{
    [SerializeField] private SmallPolaroid _polaroid;

    public int RegionId { get; private set; }

    public void Init(BuildableMarkerData buildableMarkerData, int regionId)
    {
        RegionId = regionId;
        _polaroid.Set(buildableMarkerData.MarkerId, buildableMarkerData.BuildableItemName, ScriptLocalization.Get(buildableMarkerData.LocalizedNameKey));
    }

    public void Reset()
    {
        RegionId = 0;
        _polaroid.Set(0, string.Empty, string.Empty);
    }
}
