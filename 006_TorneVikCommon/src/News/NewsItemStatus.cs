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
        Deleted = 2
    }
}
