/*
 * Holds the same data as CommodityListAllResponse, but as one flat list of priced commodity
 * entries, with the active sale and purchase counts keyed by int.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommodityListResponse
    {
        [ProtoMember(1)]
        public IList<CommodityInfoDto> Commodities { get; set; }
        [ProtoMember(2)]
        public TimeLimitedSaleModel ActiveSale { get; set; }
        [ProtoMember(3)]
        public Dictionary<int, int> UserPurchaseCounts { get; set; }
    }
}
