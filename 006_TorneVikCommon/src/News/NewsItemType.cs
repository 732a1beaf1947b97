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
        Overlay = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        Article = 0,
        Promotion = 1,
        Event = 2
    }
}
