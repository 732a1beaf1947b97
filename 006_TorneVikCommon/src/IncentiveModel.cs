/*
 * Names a commodity and its category by key, with a quantity, as a protobuf message.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class IncentiveModel
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }
        [ProtoMember(2)]
        public string CategoryKey { get; set; }
        [ProtoMember(3)]
        public int Quantity { get; set; }
    }
}
