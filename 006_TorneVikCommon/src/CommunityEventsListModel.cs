/*
 * Protobuf contract whose single field is a list of community events.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class CommunityEventsListModel
    {
        [ProtoMember(1)]
        public List<CommunityEventModel> Events { get; set; }
    }
}
