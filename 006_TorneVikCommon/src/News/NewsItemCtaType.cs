using ProtoBuf;

namespace TorneVik.Common.News
{
    /// <summary>
    /// Name on the attribute fixes the name used in contract text even if the member is renamed.
    /// </summary>
    [ProtoContract]
    public enum NewsItemCtaType
    {
        [ProtoEnum(Value = 0, Name = "ReadMore")]
        ReadMore = 0,

        [ProtoEnum(Value = 1, Name = "Deeplink")]
        Deeplink = 1,

        [ProtoEnum(Value = 2, Name = "Product")]
        Product = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        Bet = 0,
        Play = 1,
        Receive = 2
    }
}
