/*
 * Protobuf reply whose single field is the list of lessons.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class FtueLessonsResponse
    {
        [ProtoMember(1)]
        public List<FtueLessonModel> Lessons { get; set; }
    }
}
