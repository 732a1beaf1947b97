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
        Giftable = 1,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        InventoryItem = 0,

        [ProtoEnum]
        PhysicalItem = 0,

        [ProtoEnum]
        InventoryConsumption = 1,

        [ProtoEnum]
        Wallet = 1
    }
}
