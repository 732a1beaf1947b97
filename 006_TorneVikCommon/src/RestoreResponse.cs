using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The transactions a restore made, and the listings it restored.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class RestoreResponse
    {
        [ProtoMember(1)]
        public List<InventoryTransactionResponse> TransactionResponses { get; set; }

        [ProtoMember(2)]
        public List<StoreListingSkuDto> RestoredStoreListings { get; set; }
    }
}
