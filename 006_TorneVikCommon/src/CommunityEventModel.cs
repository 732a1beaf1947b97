/*
 * Protobuf contract for a community event: a key and name, a start and end DateTime, a commodity
 * key, two integer currency values, and nested personal-goal, community-goal and property-group
 * configs.
 */
using ProtoBuf;
using System;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommunityEventModel
    {
        [ProtoMember(1)]
        public string Key { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public DateTime StartDate { get; set; }
        [ProtoMember(4)]
        public DateTime EndDate { get; set; }
        [ProtoMember(5)]
        public string CommodityKey { get; set; }
        [ProtoMember(6)]
        public int PlayerEventCurrency { get; set; }
        [ProtoMember(7)]
        public int CommunityEventCurrency { get; set; }
        [ProtoMember(8)]
        public PersonalGoalModel PersonalGoalConfig { get; set; }
        /// <summary>
        /// Fields 8 to 10 are nested contracts, so protobuf-net leaves them null when a message
        /// omits them.
        /// </summary>
        [ProtoMember(9)]
        public CommunityGoalModel CommunityGoalConfig { get; set;  }
        [ProtoMember(10)]
        public PropertyGroupApiModel PropertyGroup { get; set; }
    }
}
