using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// An adjustment that was granted, with the ids of the commodity instances it created.
    /// </summary>
    [ProtoContract]
    public class GrantedLineItemAdjustmentDto : LineItemAdjustmentDto
    {
        [ProtoMember(101)]
        public List<string> CommodityInstanceIds { get; set; }
    }
}
