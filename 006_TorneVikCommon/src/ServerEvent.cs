/*
 * Server event for one user. The channel name is derived from UserId, so user 42 maps to
 * "private-42". The event name comes from a public constant that other code can compare against.
 * Type and Base64Data are protobuf fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ServerEvent : IServerEvent, IDomainEvent, IShouldBeFeatureChecked
    {
        public const string EventNameConstant = "ServerEvent";
        [ProtoMember(1)]
        public int UserId { get; set; }
        [ProtoMember(2)]
        public string Type { get; set; }
        [ProtoMember(3)]
        public string Base64Data { get; set; }

        public string ChannelName { get { return ServerEventUtils.GetUserChannelName(UserId); } }
        public string EventName { get { return EventNameConstant; } }

        [Obsolete("For serializer use only", false)]
        public ServerEvent() { }

        public ServerEvent(int userId, string type, string data)
        {
            UserId = userId;
            Type = type;
            Base64Data = data;
        }
    }
}
