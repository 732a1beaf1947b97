/*
 * Three reset recharge modes, numbered 0, 1 and 2 by declaration order.
 */
namespace TorneVik.Common.Enums
{
    public enum CommodityResetRechargeEnum
    {
        None,
        Always,
        Capped,
    }
}
