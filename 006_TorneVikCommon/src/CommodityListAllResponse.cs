/*
 * Returns priced commodity entries grouped in lists under an int key, together with the active
 * time-limited sale and purchase counts keyed by int.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class CommodityListAllResponse
    {
        [ProtoMember(1)]
        public Dictionary<int, List<CommodityInfoDto>> PriceCategories { get; set; }
        [ProtoMember(2)]
        public TimeLimitedSaleModel ActiveSale { get; set; }
        [ProtoMember(3)]
        public Dictionary<int, int> UserPurchaseCounts { get; set; }
    }
}
