using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum MessageType
    {
        /// <summary>
        /// Starts at 1, so zero is not a valid message type.
        /// </summary>
        [ProtoEnum]
        User = 1,
        [ProtoEnum]
        System = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Message = 1,

        [ProtoEnum]
        Text = 1,

        [ProtoEnum]
        AllRead = 2,

        [ProtoEnum]
        Attachment = 2
    }
}
