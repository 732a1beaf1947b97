using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// A set of adjustments to an inventory, and the commodity instance ids per commodity key.
    /// </summary>
    [ProtoContract]
    public class InventoryAdjustmentDto
    {
        [ProtoMember(1)]
        public List<LineItemAdjustmentDto> Adjustments { get; set; }

        [ProtoMember(2)]
        public Dictionary<string, List<string>> CommodityInstanceIds { get; set; }
    }
}
