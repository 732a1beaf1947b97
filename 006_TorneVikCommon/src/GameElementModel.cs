/*
 * Protobuf contract pairing a key with a raw Metadata string.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GameElementModel
    {
        [ProtoMember(1)]
        public string Key { get; set; }

        [ProtoMember(2)]
        public string Metadata { get; set; }
    }

}
