using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// A reward that was granted, with the ids of the commodity instances it created.
    /// </summary>
    [ProtoContract]
    public class GrantedRewardDto
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        [ProtoMember(2)]
        public string CategoryKey { get; set; }

        [ProtoMember(3)]
        public int Quantity { get; set; }

        [ProtoMember(5)]
        public CommodityItemType ItemType { get; set; }

        [ProtoMember(101)]
        public List<string> CommodityInstanceIds { get; set; }
    }
}
