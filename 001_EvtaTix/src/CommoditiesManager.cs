using TorneVik.Client.Services;
using TorneVik.Common;

/// <summary>
/// The commodities' names and details from the services' commodity manifest.
/// </summary>
public class CommoditiesManager : CommodityService<CommodityDto>
{
    /// <summary>
    /// Null while no manifest is held or it has no such commodity.
    /// </summary>
    public CommodityDto GetCommodity(string commodityKey)
    {
        return CommodityManifest == null ? null : CommodityManifest.GetCommodity(commodityKey);
    }
}
