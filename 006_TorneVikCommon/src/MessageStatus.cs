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
        Failed,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Read = 0,

        [ProtoEnum]
        Unread = 1,

        [ProtoEnum]
        Deleted = 2,

        [ProtoEnum]
        Archived = 3
    }
}
