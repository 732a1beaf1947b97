/*
 * Request with two protobuf boolean flags; a flag left unset deserializes as false.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleCollectRandomRequest : Request
    {
        [ProtoMember(1)]
        public bool GiftLife { get; set; }

        [ProtoMember(2)]
        public bool GiftHardCurrency { get; set; }
    }
}
