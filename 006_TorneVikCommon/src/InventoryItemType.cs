using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum InventoryItemType
    {
        /// <summary>
        /// Giftable is 1 here but 2 in CommodityItemType; do not cast between them.
        /// </summary>
        [ProtoEnum]
        Own = 0,
        [ProtoEnum]
        Giftable = 1
    }
}
