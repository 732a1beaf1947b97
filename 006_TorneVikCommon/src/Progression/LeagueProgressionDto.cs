/*
 * Protobuf shape of league standing: tier, points, optional end date, whether the period has
 * ended, and an optional rank.
 */
using System;


using ProtoBuf;

namespace TorneVik.Common.Progression
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class LeagueProgressionDto
    {
        [ProtoMember(1)]
        public int Tier { get; set; }

        [ProtoMember(2)]
        public long Points { get; set; }

        [ProtoMember(3)]
        public DateTime? EndDate { get; set; }

        [ProtoMember(4)]
        public bool PeriodEnded { get; set; }

        /// <summary>
        /// Nullable, so "no rank" is kept distinct from rank 0.
        /// </summary>
        [ProtoMember(5)]
        public long? Rank { get; set; }
    }
}
