/*
 * The same key-and-quantity shape as ICommodityReward, but the quantity is decimal, not int.
 */
namespace TorneVik.Common
{
    public interface ICommodityDecimalReward
    {
        string Key { get; set; }
        decimal Quantity { get; set; }
    }
}
