using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum MessageStatus
    {
        /// <summary>
        /// Implicit 0 to 3 in lifecycle order; inserting members renumbers the rest.
        /// </summary>
        [ProtoEnum]
        Composing,
        [ProtoEnum]
        Sending,
        [ProtoEnum]
        Sent,
        [ProtoEnum]
        Failed
    }
}
