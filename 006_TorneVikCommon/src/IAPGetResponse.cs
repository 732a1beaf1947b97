/*
 * Returns a list of priced commodity entries in the Prices field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class IAPGetResponse
    {
        [ProtoMember(1)]
        public List<CommodityInfoDto> Prices { get; set; }
    }
}
