/*
 * Protobuf event with no fields; the event's type itself is the message.
 */
using ProtoBuf;

namespace TorneVik.Common.Clubs.PusherEvents
{
    [ProtoContract]
    [ServerEventData]
    public class ClubInfoUpdated : IDomainEvent
    {
    }
}
