
/*
 * Protobuf request to claim a level by number, and the response carrying the updated progression
 * and an inventory result.
 */
using ProtoBuf;

namespace TorneVik.Common.Progression
{
    [ProtoContract]
    public class ClaimLevelRequest : Request
    {
        [ProtoMember(1)]
        public int Level { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ClaimLevelResponse
    {
        [ProtoMember(1)]
        public ProgressionDto Current { get; set; }

        [ProtoMember(2)]
        public InventoryTransactionResponse Inventory { get; set; }
    }
}
