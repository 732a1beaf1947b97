/*
 * Holds a minimum and maximum score as protobuf-serialized properties.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ScoreRange
    {
        [ProtoMember(1)]
        public virtual int Min { get; set; }
        [ProtoMember(2)]
        public virtual int Max { get; set; }
    }
}
