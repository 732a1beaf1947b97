/*
 * A protobuf contract whose fields are matched on the wire by their ProtoMember numbers, 1 to 10,
 * not by their names, so renumbering a member breaks data already exchanged; derived commodity
 * types carry all ten fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common.Modules.Device;

namespace TorneVik.Common
{
    /// <summary>
    /// One commodity of the commodity manifest. Games derive their own commodity types from it.
    /// </summary>
    [ProtoContract]
    public class CommodityDto
    {
        [ProtoMember(1)]
        public string Key { get; set; }

        [ProtoMember(2)]
        public string CategoryKey { get; set; }

        [ProtoMember(3)]
        public string Name { get; set; }

        /// <summary>
        /// Cap and RechargeAmount are nullable, so a missing value stays distinct from zero.
        /// </summary>
        [ProtoMember(4)]
        public int? Cap { get; set; }

        [ProtoMember(5)]
        public int? RechargeAmount { get; set; }

        /// <summary>
        /// A null RechargeTime leaves no recharge interval set for the commodity.
        /// </summary>
        [ProtoMember(6)]
        public TimeSpan? RechargeTime { get; set; }

        [ProtoMember(7)]
        public string CapIncreaseCommodityKey { get; set; }

        [ProtoMember(8)]
        public bool IsExternal { get; set; }

        [ProtoMember(9)]
        public IList<TargetDto> Targets { get; set; }

        [ProtoMember(10)]
        public string PluralName { get; set; }
    }
}
