/*
 * Server event carrying one club chat message as a protobuf domain event.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.ClubChat.PusherEvents
{
    [ProtoContract]
    [ServerEventData]
    public class ClubChatEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public ClubChatDto ChatMessage { get; set; }
    }
}
