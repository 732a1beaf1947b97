using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// One commodity and the quantity by which an inventory changes.
    /// </summary>
    [ProtoContract]
    public class LineItemAdjustmentDto
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        [ProtoMember(2)]
        public int Quantity { get; set; }
    }
}
