using ProtoBuf;

namespace TorneVik.Common.News
{
    /// <summary>
    /// Explicit value and name pin both the wire number and the contract name.
    /// </summary>
    [ProtoContract]
    public enum NewsItemType
    {
        [ProtoEnum(Value = 0, Name = "Mail")]
        Mail = 0,

        [ProtoEnum(Value = 1, Name = "Deeplink")]
        Deeplink = 1,

        [ProtoEnum(Value = 2, Name = "Overlay")]
        Overlay = 2
    }
}
