/*
 * Describes one commodity in protobuf messages: its id, name, keys, mapped enum type and value,
 * consumable flag, cap and recharge settings. CommoditiesResponse wraps a list of these, and
 * InventoryInfo extends the class with a quantity and dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class BasicCommodityInfo
    {
        /// <summary>
        /// Sets only the id and name; every other property keeps its default until assigned.
        /// </summary>
        public BasicCommodityInfo(int commodityId, string name)
        {
            CommodityId = commodityId;
            CommodityName = name;
        }
        public BasicCommodityInfo()
        {
        }
        [ProtoMember(1)]
        public int CommodityId { get; set; }
        [ProtoMember(2)]
        public string CommodityName { get; set; }
        [ProtoMember(3)]
        public string CommodityMappedType { get; set; }
        [ProtoMember(4)]
        public int? CommodityMappedValue { get; set; }
        [ProtoMember(5)]
        public string CommodityKey { get; set; }
        [ProtoMember(6)]
        public string CategoryKey { get; set; }
        [ProtoMember(7)]
        public bool IsConsumable { get; set; }
        [ProtoMember(8)]
        public int? Cap { get; set; }
        [ProtoMember(9)]
        public int? RechargeAmount { get; set; }
        [ProtoMember(10)]
        public TimeSpan? RechargeTime { get; set; }
        /// <summary>
        /// Metadata has no ProtoMember attribute, so protobuf serialization leaves it out and a
        /// deserialized instance has it null.
        /// </summary>
        public Dictionary<string, object> Metadata { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class CommoditiesResponse
    {
        [ProtoMember(1)]
        public List<BasicCommodityInfo> Commodities { get; set; }
    }
}
