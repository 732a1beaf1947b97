/*
 * Pairs a commodity key with a whole-number quantity.
 */
namespace TorneVik.Common
{
    public interface ICommodityReward
    {
        string CommodityKey { get; set; }
        int Quantity { get; set; }
    }
}
