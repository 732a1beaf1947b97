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
        System = 2
    }
}
