/*
 * Compact progress record for one achievement, keyed by Id: metric progress, status and optional
 * validity end, without the definition data. AchievementWithProgress.ToDto fills it.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class AchievementProgressDto
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public long MetricProgress { get; set; }

        [ProtoMember(3)]
        public AchievementStatus Status { get; set; }

        [ProtoMember(4)]
        public virtual DateTime? ValidTo { get; set; }
    }
}
