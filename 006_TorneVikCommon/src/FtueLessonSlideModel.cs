/*
 * Protobuf contract for one lesson slide: id, an integer Sequence, title, body text, image URL and
 * action URL.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class FtueLessonSlideModel
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public int Sequence { get; set; }
        [ProtoMember(3)]
        public string Title { get; set; }
        [ProtoMember(4)]
        public string Body { get; set; }
        [ProtoMember(5)]
        public string ImageUrl { get; set; }
        [ProtoMember(6)]
        public string ActionUrl { get; set; }
    }
}
