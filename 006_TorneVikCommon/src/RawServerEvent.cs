/*
 * Server event whose channel name is stored as given instead of being derived from a user or club
 * id. It shares the Type and Base64Data field numbers and the "ServerEvent" event name with the
 * other server events.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class RawServerEvent : IServerEvent, IDomainEvent
    {
        [ProtoMember(1)]
        public string Channel { get; set; }
        [ProtoMember(2)]
        public string Type { get; set; }
        [ProtoMember(3)]
        public string Base64Data { get; set; }

        public string ChannelName { get { return Channel; } }
        public string EventName { get { return "ServerEvent"; } }

        [Obsolete("For serializer use only", false)]
        public RawServerEvent() { }

        public RawServerEvent(string channel, string type, string data)
        {
            Channel = channel;
            Type = type;
            Base64Data = data;
        }
    }
}
