using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Redeems a redemption token, named by its commodity key.
    /// </summary>
    [ProtoContract]
    public class RedemptionTokenRequest : Request
    {
        [ProtoMember(1)]
        public string RedemptionTokenCommodityKey { get; set; }
    }
}
