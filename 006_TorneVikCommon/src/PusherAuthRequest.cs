/*
 * Request asking for authorization to subscribe a socket id to a named Pusher channel.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class PusherAuthRequest : Request
    {
        [ProtoMember(1)]
        public string ChannelName { get; set; }

        [ProtoMember(2)]
        public string SocketId { get; set; }
    }
}
