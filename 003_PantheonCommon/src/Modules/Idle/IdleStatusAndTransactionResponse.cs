/*
 * Response pairing the user's IdleUserStatusResponse with an InventoryTransactionResponse, so a
 * single reply carries both.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class IdleStatusAndTransactionResponse
    {
        [ProtoMember(1)]
        public IdleUserStatusResponse IdleStatus { get; set; }

        [ProtoMember(2)]
        public InventoryTransactionResponse Transaction { get; set; }
    }
}
