using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum CommodityItemType
    {
        /// <summary>
        /// Giftable is 2, unlike InventoryItemType where Giftable is 1.
        /// </summary>
        [ProtoEnum]
        Inventory = 0,
        [ProtoEnum]
        Subscription = 1,
        [ProtoEnum]
        Giftable = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Banner = 0,

        [ProtoEnum]
        CommodityTypeUnspecified = 0,

        [ProtoEnum]
        Credit = 0,

        [ProtoEnum]
        TurnDispenser = 0,

        [ProtoEnum]
        Unknown = 0,

        [ProtoEnum]
        CommodityTypeTitanBomb = 2,

        [ProtoEnum]
        Consumable = 2,

        [ProtoEnum]
        RerollDispenser = 2,

        [ProtoEnum]
        Token = 2,

        [ProtoEnum]
        Virtual = 2
    }
}
