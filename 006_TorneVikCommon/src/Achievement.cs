/*
 * Defines the protobuf contract for one achievement definition: its id and text, the enums that
 * classify type, scope, tracking method and increment mode, the metric and target quantity it
 * tracks, display order, optional daily-achievement and start/end dates, a reward list and a
 * free-form metadata string. Each property has a fixed ProtoMember tag, and existing payloads are
 * read by those tags, so the tags must stay stable. All members except AchievementRewards are
 * virtual, so subclasses such as AchievementWithProgress can override them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoContract]
    public class Achievement
    {
        [ProtoMember(1)]
        public virtual int Id { get; set; }

        [ProtoMember(2)]
        public virtual string Title { get; set; }

        [ProtoMember(3)]
        public virtual string Description { get; set; }

        [ProtoMember(4)]
        public virtual AchievementType Type { get; set; }

        [ProtoMember(5)]
        public virtual AchievementScope Scope { get; set; }

        [ProtoMember(6)]
        public virtual AchievementTrackingMethod TrackingMethod { get; set; }

        [ProtoMember(7)]
        public virtual AchievementIncrementMode IncrementMode { get; set; }

        [ProtoMember(8)]
        public virtual string Metric { get; set; }

        [ProtoMember(9)]
        public virtual int MetricQuantity { get; set; }

        [ProtoMember(10)]
        public virtual bool ShowProgress { get; set; }

        [ProtoMember(11)]
        public virtual int Order { get; set; }

        [ProtoMember(12)]
        public virtual DateTime? DailyAchievementDate { get; set; }

        [ProtoMember(13)]
        public virtual int? DailyAchievementSequence { get; set; }

        [ProtoMember(14)]
        public List<AchievementReward> AchievementRewards { get; set; }

        [ProtoMember(15)]
        public virtual string Metadata { get; set; }

        [ProtoMember(16)]
        public virtual DateTime? StartDate { get; set; }

        [ProtoMember(17)]
        public virtual DateTime? EndDate { get; set; }

        [ProtoMember(18)]
        public virtual int TimeStamp { get; set; }
    }
}
