/*
 * Describes a quantity of one commodity to grant, copied from a Commodity and a category key, and
 * formats it for display. The constructors go through PopulateInformationFrom, which copies the
 * identifying fields and parses the commodity's metadata string into a dictionary; only the
 * three-argument constructor then sets Quantity.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommodityCredit : ICommodityCredit
    {
        [ProtoMember(1)]
        public CommodityItemType ItemType { get; set; }
        [ProtoMember(3)]
        public int Quantity { get; set; }
        [ProtoMember(4)]
        public int CommodityId { get; set; }
        [ProtoMember(5)]
        public int? MappedValue { get; set; }
        [ProtoMember(6)]
        public string MappedType { get; set; }
        [ProtoMember(7)]
        public string CommodityKey { get; set; }
        [ProtoMember(8)]
        public string CategoryKey { get; set; }
        [ProtoMember(9)]
        public int CommodityCategoryId { get; set; }
        [ProtoMember(10)]
        public string CommodityCategoryName { get; set; }
        [ProtoMember(11)]
        public string Name { get; set; }
        [ProtoMember(12)]
        public string PluralName { get; set; }
        /// <summary>
        /// No ProtoMember here, so the parsed metadata is not carried across protobuf
        /// serialization; numbers 2 and 13 are not assigned in this class.
        /// </summary>
        public Dictionary<string, object> Metadata { get; set; }

        [ProtoMember(14)]
        public bool IsConsumable { get; set; }

        [System.Obsolete("Use ItemType instead")]
        public CommodityItemType IncentiviaztionType { get { return ItemType; } }

        public string FormatName()
        {
            var name = Name;
            // PluralName is used for any quantity other than 1, including 0, when it is set:
            // Quantity 5, Name Coin and PluralName Coins give "5 Coins"; with PluralName empty the
            // result is "5 Coin".
            if (Quantity != 1 && !string.IsNullOrEmpty(PluralName))
                name = PluralName;
            return string.Format("{0} {1}", Quantity, name);
        }

        public override string ToString()
        {
            // Formats with CommodityKey, not Name, and treats every item type other than Giftable
            // like Inventory.
            switch (ItemType)
            {
                case CommodityItemType.Giftable:
                    return string.Format("{0} gifts of {1}", Quantity, CommodityKey);
                case CommodityItemType.Inventory:
                default:
                    return string.Format("{0} {1}", Quantity, CommodityKey);
            }
        }

        public CommodityCredit()
        {
        }

        public CommodityCredit(Commodity commodity, CommodityCategory category)
        {
            // category.Key is read here, so a null category throws NullReferenceException before
            // any field is set.
            PopulateInformationFrom(commodity,category.Key);
        }
        public CommodityCredit(Commodity commodity, string categoryKey)
        {
            PopulateInformationFrom(commodity, categoryKey);
        }
        public CommodityCredit(Commodity commodity, CommodityCategory category, int quantity)
        {
            PopulateInformationFrom(commodity, category.Key);
            Quantity = quantity;
        }

        public void PopulateInformationFrom(Commodity commodity, string categoryKey)
        {
            // Quantity, ItemType, IsConsumable and CommodityCategoryName are not touched and keep
            // their previous values; Metadata is parsed by the serializer obtained from
            // CommonServiceFactory.
            var jsonService = CommonServiceFactory.GetService<IJsonSerializer>();

            CommodityId = commodity.Id;
            MappedValue = commodity.MappedValue;
            MappedType = commodity.MappedType;
            CommodityKey = commodity.Key;
            CommodityCategoryId = commodity.CategoryId;
            Name = commodity.Name;
            PluralName = commodity.PluralName;
            Metadata = jsonService.DeserializeMetadata(commodity.Metadata);
            CategoryKey = categoryKey;
        }
    }
}
