/*
 * Returns an inventory as lists of items and gifts, each entry a commodity description with a
 * quantity and timestamps. The HasItem and HasItemAndQuantity overloads funnel into two
 * predicate-based methods that scan Items only, never Gifts. An extension converts inventory item
 * types to commodity item types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class InventoryGetResponse
    {
        public InventoryGetResponse()
        {
            // Only Items is initialized; Gifts stays null unless assigned.
            Items = new List<InventoryInfo>();
        }

        [ProtoMember(1)]
        public IList<InventoryInfo> Gifts { get; set; }
        [ProtoMember(2)]
        public IList<InventoryInfo> Items { get; set; }

        public bool HasItem(int commodityId)
        {
            return HasItem(item => item.CommodityId == commodityId);
        }

        public bool HasEnumMappedTo(Enum value)
        {
            // Only the integer value is compared and CommodityMappedType is not checked, so an
            // item mapped to value 3 matches any enum member whose value is 3; items with no
            // mapped value never match.
            return HasItem(item => item.CommodityMappedValue == Convert.ToInt32(value));
        }

        public bool HasCommodityKey(string key)
        {
            return HasItem(item => item.CommodityKey == key);
        }

        public bool HasItem(Func<BasicCommodityInfo, bool> predicate)
        {
            // An item counts only when its Quantity is above zero, so an entry held at 0 is
            // treated as absent.
            return Items.Any(i => predicate(i) && i.Quantity > 0);
        }

        public bool HasItemAndQuantity(int commodityId, int quantity)
        {
            return HasItemAndQuantity(item => item.CommodityId == commodityId, quantity);
        }

        public bool HasItemAndQuantity(Func<BasicCommodityInfo, bool> predicate, int quantity)
        {
            // Quantity must be at least the amount asked for: an item with Quantity 3 matches for
            // 3 but not for 4.
            return Items.Any(i => predicate(i) && i.Quantity >= quantity);
        }
    }

    [ProtoContract]
    public class InventoryInfo : BasicCommodityInfo
    {
        public InventoryInfo(int commodityId, string name, int quantity)
            : base(commodityId, name)
        {
            Quantity = quantity;
        }

        public InventoryInfo()
        {
        }

        [ProtoMember(1)]
        public int Quantity { get; set; }
        [ProtoMember(2)]
        public DateTime? RechargeStartTime { get; set; }
        [ProtoMember(3)]
        public DateTime? ModifiedDate { get; set; }
        [ProtoMember(4)]
        public DateTime? CreationDate { get; set; }
    }

    public static class InventoryItemTypeExtensions
    {
        public static CommodityItemType ToCommodityItemType(this InventoryItemType type)
        {
            switch (type)
            {
                case InventoryItemType.Own:
                    return CommodityItemType.Inventory;
                case InventoryItemType.Giftable:
                    return CommodityItemType.Giftable;
                default:
                    // Any value other than Own and Giftable throws NotImplementedException.
                    throw new NotImplementedException();
            }
        }
    }
}
