/*
 * Protobuf reply listing sections, MarqueeModel banners and EventModel events, plus a version
 * string and the UpcomingDlcKeys strings. GetEventsResponse uses the same numbering with the Dto
 * types.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class EventsResponse
    {
        [ProtoMember(1)]
        public List<SectionModel> Sections { get; set; }

        [ProtoMember(2)]
        public List<MarqueeModel> Marquees { get; set; }

        [ProtoMember(3)]
        public List<EventModel> Events { get; set; }

        [ProtoMember(4)]
        public string Version { get; set; }
        
        [ProtoMember(5)]
        public List<string> UpcomingDlcKeys { get; set; }
    }
}
