/*
 * Extends an achievement definition with one user's progress: metric progress, status and an
 * optional validity end. Create builds a new instance, copying the id, text, classification,
 * metric, order, dates, rewards and metadata from an Achievement and attaching the given progress.
 * The one-argument overload starts at zero progress, Incomplete status and no ValidTo. ToDto
 * projects only the id and the progress fields into an AchievementProgressDto for compact
 * transport. The obsolete Reward properties read from the first entry of AchievementRewards.
 */
using System;
using System.Linq;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class AchievementWithProgress : Achievement
    {
        [ProtoMember(1)]
        public long MetricProgress { get; set; }
        [ProtoMember(2)]
        public AchievementStatus Status { get; set; }
        [ProtoMember(3)]
        public virtual DateTime? ValidTo { get; set; }

        public AchievementProgressDto ToDto()
        {
            return new AchievementProgressDto
            {
                Id = Id,
                MetricProgress = MetricProgress,
                Status = Status,
                ValidTo = ValidTo
            };
        }

        /// <summary>
        /// The rewards list is assigned by reference, so the result and the source Achievement
        /// share one list object. Adding or removing a reward through either one shows in both.
        /// </summary>
        public static AchievementWithProgress Create(Achievement achievement, long metricProgress, AchievementStatus status, DateTime? validTo)
        {
            return new AchievementWithProgress
            {
                Id = achievement.Id,
                Title = achievement.Title,
                Description = achievement.Description,
                Type = achievement.Type,
                Scope = achievement.Scope,
                TrackingMethod = achievement.TrackingMethod,
                IncrementMode = achievement.IncrementMode,
                Metric = achievement.Metric,
                MetricQuantity = achievement.MetricQuantity,
                ShowProgress = achievement.ShowProgress,
                Order = achievement.Order,
                DailyAchievementDate = achievement.DailyAchievementDate,
                DailyAchievementSequence = achievement.DailyAchievementSequence,
                AchievementRewards = achievement.AchievementRewards,
                Metadata = achievement.Metadata,
                StartDate = achievement.StartDate,
                EndDate = achievement.EndDate,
                MetricProgress = metricProgress,
                Status = status,
                ValidTo = validTo
            };
        }

        public static AchievementWithProgress Create(Achievement achievement)
        {
            return Create(achievement, 0, AchievementStatus.Incomplete, null);
        }

        [System.Obsolete]
        public int? RewardQuantity
        {
            get
            {
                // Yields null when there are no rewards. Otherwise it returns the first reward's
                // Quantity, which may itself be null.
                return AchievementRewards.IsNullOrEmpty() ? default(int?) : AchievementRewards.First().Quantity;
            }
        }

        [System.Obsolete]
        public string RewardCommodityKey
        {
            get
            {
                return AchievementRewards.IsNullOrEmpty() ? default(string) : AchievementRewards.First().CommodityKey;
            }
        }

        [System.Obsolete]
        public int? RewardType
        {
            get
            {
                if (AchievementRewards.IsNullOrEmpty())
                {
                    return default(int?);
                }
                // Returns 1 when the first reward's key is exactly "Stars" (ordinal,
                // case-sensitive) and 2 for any other key, including a null key.
                return AchievementRewards.First().CommodityKey == "Stars" ? 1 : 2;
            }
        }
    }
}
