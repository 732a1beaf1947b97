/*
 * Protobuf reply of sections, MarqueeDto banners and EventDto events, plus a version and upcoming
 * Dlc keys. Fields 1 to 5 line up with EventsResponse, and both share SectionModel.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class GetEventsResponse
    {
        [ProtoMember(1)]
        public List<SectionModel> Sections { get; set; }

        [ProtoMember(2)]
        public List<MarqueeDto> Marquees { get; set; }

        [ProtoMember(3)]
        public List<EventDto> Events { get; set; }

        [ProtoMember(4)]
        public string Version { get; set; }
        
        [ProtoMember(5)]
        public List<string> UpcomingDlcKeys { get; set; }
    }
}
