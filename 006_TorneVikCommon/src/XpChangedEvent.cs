/*
 * Server event reporting the user's current experience point total as a 64-bit value.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ServerEventData]
    public class XpChangedEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public long CurrentXP { get; set; }
    }
}
