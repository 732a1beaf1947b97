using ProtoBuf;

namespace TorneVik.Common.News
{
    /// <summary>
    /// Read state of a news item; zero, Unread, is the default.
    /// </summary>
    [ProtoContract]
    public enum NewsItemStatus
    {
        [ProtoEnum(Value = 0, Name = "Unread")]
        Unread = 0,

        [ProtoEnum(Value = 1, Name = "Read")]
        Read = 1,

        [ProtoEnum(Value = 2, Name = "Deleted")]
        Deleted = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        Draft = 0,
        Expired = 0,
        New = 0,
        Active = 1,
        Shown = 1,
        Clicked = 2
    }
}
