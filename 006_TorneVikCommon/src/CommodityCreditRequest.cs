/*
 * Asks for a user's inventory to be credited with a quantity of a commodity, recorded as a ledger
 * entry with a memo and an optional reference. One constructor builds the request from an
 * ICommodityCredit, and ShallowCopy duplicates it member by member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommodityCreditRequest : Request
    {
        public CommodityCreditRequest()
        {
        }

        public CommodityCreditRequest(int userId, ICommodityCredit credit, LedgerEntryType type)
        {
            UserId = userId;
            CommodityId = credit.CommodityId;
            CommodityKey = credit.CommodityKey;
            Quantity = credit.Quantity;
            // A plain enum cast keeps the underlying number, so LedgerEntryType and
            // LedgerEntryTypeDto must give the same number to the same entry.
            LedgerEntryType = (LedgerEntryTypeDto)type;
            Memo = "Credit";
            // Giftable maps to Giftable and every other item type becomes Own.
            ItemType = credit.ItemType == CommodityItemType.Giftable ? InventoryItemType.Giftable : InventoryItemType.Own;
        }

        [ProtoMember(1)]
        public int UserId { get; set; }
        [Obsolete("Use CommodityKey instead")]
        public int? CommodityId { get; set; }
        [ProtoMember(2)]
        public string CommodityKey { get; set; }
        [ProtoMember(3)]
        public int Quantity { get; set; }
        [ProtoMember(4)]
        public LedgerEntryTypeDto LedgerEntryType { get; set; }
        [ProtoMember(5)]
        public string Memo { get; set; }
        [ProtoMember(6)]
        public ReferenceType ReferenceType { get; set; }
        [ProtoMember(7)]
        public string ReferenceId { get; set; }
        [ProtoMember(8)]
        public ReferenceAction? ReferenceAction { get; set; }
        [ProtoMember(9)]
        public InventoryItemType ItemType { get; set; }
        [ProtoMember(11)]
        public string TransactionId { get; set; }
        /// <summary>
        /// This and the two properties below have no ProtoMember, like CommodityId, so protobuf
        /// serialization drops them.
        /// </summary>
        public Dictionary<string, object> TransactionData { get; set; }

        public int? MinimumFinalBalance { get; set; }
        public TorneVik.Common.Enums.CommodityResetRechargeEnum ResetRechargeDateFlag { get; set; }

        public CommodityCreditRequest ShallowCopy()
        {
            // Reference members such as TransactionData are shared with the original, so changing
            // that dictionary affects both requests.
            return (CommodityCreditRequest)MemberwiseClone();
        }
    }
}
