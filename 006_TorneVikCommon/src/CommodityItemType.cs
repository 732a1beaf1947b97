using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum CommodityItemType
    {
        /// <summary>
        /// Values are 0 and 2; 1 is unused here, unlike InventoryItemType where Giftable is 1.
        /// </summary>
        [ProtoEnum]
        Inventory = 0,
        [ProtoEnum]
        Giftable = 2
    }
}
