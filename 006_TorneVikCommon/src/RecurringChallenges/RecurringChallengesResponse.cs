/*
 * Protobuf shapes for recurring challenges. RecurringChallengesResponse and
 * RecurringChallengeResponse return challenges together with the server's current time. Each
 * RecurringChallengeDto carries its period, score, goal, featured item and milestones, and each
 * milestone names a prize box type and an optional box instance. Two server events report changes:
 * the progress event gives old and new progress, and the reward-claimed event gives the granted
 * PrizeBoxDto with the milestone and score values. A buddies response lists other users with their
 * progress.
 */
using System;
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.RecurringChallenges
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class RecurringChallengeBuddiesResponse
    {
        /// <summary>
        /// Each buddy pairs a UserInfo with an int progress value, in the list order the sender
        /// chose.
        /// </summary>
        [ProtoMember(1)]
        public List<RecurringChallengeBuddyDto> Buddies { get; set; }
    }

    [ProtoContract]
    public class RecurringChallengeBuddyDto
    {
        [ProtoMember(1)]
        public UserInfo User { get; set; }
        [ProtoMember(2)]
        public int Progress { get; set; }
    }

    [ProtoContract]
    public class RecurringChallengeDto
    {
        [ProtoMember(1)]
        public int Id { get; set; }
        [ProtoMember(2)]
        public DateTime PeriodStartDate { get; set; }
        [ProtoMember(3)]
        public DateTime PeriodEndDate { get; set; }
        /// <summary>
        /// Nullable, unlike the two period dates, so a challenge may have no warning date at all.
        /// </summary>
        [ProtoMember(4)]
        public DateTime? WarningDate { get; set; }
        [ProtoMember(5)]
        public int CurrentScore { get; set; }
        /// <summary>
        /// CurrentScore and Goal are separate ints; nothing here limits CurrentScore to Goal or
        /// keeps it from going past.
        /// </summary>
        [ProtoMember(6)]
        public int Goal { get; set; }
        [ProtoMember(7)]
        public RecurringChallengeFeaturedItemDto FeaturedItem { get; set; }
        /// <summary>
        /// Each milestone has its own Score threshold, set against CurrentScore; the list is not
        /// sorted here.
        /// </summary>
        [ProtoMember(8)]
        public List<RecurringChallengeMilestoneDto> Milestones { get; set; }
        [ProtoMember(9)]
        public string GoalTitle { get; set; }
        [ProtoMember(10)]
        public string GoalMessage { get; set; }
    }

    [ProtoContract]
    public class RecurringChallengeFeaturedItemDto
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }
        [ProtoMember(2)]
        public int Quantity { get; set; }
    }

    [ProtoContract]
    public class RecurringChallengeMilestoneDto
    {
        [ProtoMember(1)]
        public int Score { get; set; }
        /// <summary>
        /// PrizeBoxTypeId names the kind of box; PrizeBoxId points at a specific box instance and
        /// may be left unset.
        /// </summary>
        [ProtoMember(2)]
        public string PrizeBoxTypeId { get; set; }
        [ProtoMember(3)]
        public string PrizeBoxId { get; set; }
    }

    [ProtoContract]
    [ServerEventData]
    public class RecurringChallengeProgressEvent : IDomainEvent
    {
        /// <summary>
        /// Both values are sent, so a receiver can find the change (NewProgress − OldProgress, e.g.
        /// 40 − 25 = 15) without keeping its own previous state.
        /// </summary>
        [ProtoMember(1)]
        public int OldProgress { get; set; }
        [ProtoMember(2)]
        public int NewProgress { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class RecurringChallengeResponse
    {
        [ProtoMember(1)]
        public RecurringChallengeDto Challenge { get; set; }
        /// <summary>
        /// Sent with the challenge so its period and warning dates can be compared against the
        /// server clock, not the device clock.
        /// </summary>
        [ProtoMember(2)]
        public DateTime CurrentTime { get; set; }
    }

    [ProtoContract]
    [ServerEventData]
    public class RecurringChallengeRewardClaimed : IDomainEvent
    {
        /// <summary>
        /// The full box, not just its id, so the receiver gets the contents in the same event.
        /// </summary>
        [ProtoMember(1)]
        public PrizeBoxes.PrizeBoxDto PrizeBox { get; set; }
        [ProtoMember(2)]
        public int RecurringChallengeId { get; set; }
        [ProtoMember(3)]
        public int MilestoneScore { get; set; }
        [ProtoMember(4)]
        public int UserScore { get; set; }
        /// <summary>
        /// With UserScore, this gives the score before and after the claim, in the same way as the
        /// progress event's old and new values.
        /// </summary>
        [ProtoMember(5)]
        public int LastUserScore { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class RecurringChallengesResponse
    {
        [ProtoMember(1)]
        public List<RecurringChallengeDto> Challenges { get; set; }
        [ProtoMember(2)]
        public DateTime CurrentTime { get; set; }
    }
}
