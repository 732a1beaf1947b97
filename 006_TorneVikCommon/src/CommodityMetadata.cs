/*
 * A single string key and string value pair of commodity metadata, serialized with protobuf.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommodityMetadata
    {
        [ProtoMember(1)]
        public string Key { get; set; }
        [ProtoMember(2)]
        public string Value { get; set; }
    }
}
