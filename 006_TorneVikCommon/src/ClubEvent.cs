/*
 * Server event addressed to one club. The channel name is built from the fixed feature "Club" and
 * ClubId, so ClubId "abc" gives "private-Club-abc". Type and Base64Data travel as protobuf fields
 * 2 and 3.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ClubEvent : IServerEvent, IDomainEvent
    {
        [ProtoMember(1)]
        public string ClubId { get; set; }
        [ProtoMember(2)]
        public string Type { get; set; }
        [ProtoMember(3)]
        public string Base64Data { get; set; }

        public string ChannelName
        {
            get { return ServerEventUtils.GetChannelName("Club", ClubId); }
        }

        public string EventName { get { return "ServerEvent"; } }

        [Obsolete("For serializer use only", false)]
        public ClubEvent() { }

        public ClubEvent(string clubId, string type, string data)
        {
            ClubId = clubId;
            Type = type;
            Base64Data = data;
        }
    }
}
