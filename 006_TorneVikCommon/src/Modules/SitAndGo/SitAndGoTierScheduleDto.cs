/*
 * Protobuf contract for one schedule entry of a tier. SitAndGoExtensions reads StartDate, EndDate,
 * IsRepeatable and RepeatInterval to work out scheduled starts, and treats a null EndDate as an
 * entry that never ends.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Modules.SitAndGo
{
    [ProtoContract]
    public class SitAndGoTierScheduleDto
    {
        [ProtoMember(1)]
        public int Id { get; set; }
        [ProtoMember(2)]
        public int TierId { get; set; }
        [ProtoMember(3)]
        public DateTime StartDate { get; set; }
        [ProtoMember(4)]
        public DateTime? EndDate { get; set; }
        [ProtoMember(5)]
        public bool IsRepeatable { get; set; }
        [ProtoMember(6)]
        public RepeatInterval RepeatInterval { get; set; }
    }
}
