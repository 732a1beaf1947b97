using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The transaction a purchase made, and the listing that was bought.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class PurchaseResponse
    {
        [ProtoMember(1)]
        public InventoryTransactionResponse TransactionResponse { get; set; }

        [ProtoMember(2)]
        public StoreListingSkuDto PurchasedStoreListing { get; set; }
    }
}
