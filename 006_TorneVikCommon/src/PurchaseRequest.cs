using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Redeems a store purchase by its listing and the store's receipt.
    /// </summary>
    [ProtoContract]
    public class PurchaseRequest : Request
    {
        [ProtoMember(1)]
        public string StoreListingName { get; set; }

        [ProtoMember(2)]
        public string StoreReceiptData { get; set; }

        [ProtoMember(3)]
        public string StoreReceiptSignature { get; set; }

        [ProtoMember(4)]
        public bool IsDebug { get; set; }

        [ProtoMember(5)]
        public string TransactionId { get; set; }
    }
}
