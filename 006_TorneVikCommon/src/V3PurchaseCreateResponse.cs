using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Encapsulates Inventory, Gifts and Purchases for a complete update
    /// </summary>
    [ProtoContract]
    public class V3PurchaseCreateResponse
    {
        /// <summary>
        /// Gets or sets the set of Gifts for this Update.
        /// </summary>
        [ProtoMember(1)]
        public IList<InventoryInfo> Gifts { get; set; }

        /// <summary>
        /// Gets or sets set of Inventory for this Update.
        /// </summary>
        [ProtoMember(2)]
        public IList<InventoryInfo> Inventory { get; set; }

        /// <summary>
        /// Gets or sets the most recent purchases
        /// </summary>
        [ProtoMember(4)]
        public List<CommodityInfoDto> Purchases { get; set; }

        /// <summary>
        /// Gets or sets the set of purchased commodity items.
        /// </summary>
        [ProtoMember(5)]
        public List<CommodityInfoDto> PurchasedItems { get; set; }
    }
}
