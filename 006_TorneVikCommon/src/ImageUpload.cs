/*
 * Request contract carrying raw image bytes as a single protobuf byte field.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ImageUpload : Request
    {
        [ProtoMember(1)]
        public byte[] ImageStream {get; set; }
    }
}
