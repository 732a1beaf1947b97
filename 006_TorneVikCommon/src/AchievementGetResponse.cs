/*
 * Response payload for fetching achievements. It holds a nested map that groups
 * AchievementWithProgress entries first by scope and then by type. It also carries the user's
 * aggregate achievement state, the rewards granted and the daily-reward details.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class AchievementGetResponse
    {

        /// <summary>
        /// Starts Achievements as an empty outer dictionary so callers can add scopes without a
        /// null check. The other collections start null.
        /// </summary>
        public AchievementGetResponse()
        {
            Achievements = new Dictionary<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>();
        }

        [ProtoMember(1)]
        public Dictionary<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>> Achievements { get; set; }

        [ProtoMember(2)]
        public UserAchievementsV4Dto UserAchievements { get; set; }
        
        /// <summary>
        /// The single-reward field stays at tag 3 next to the list at tag 7, and the attribute
        /// points callers to DailyAchievementRewards.
        /// </summary>
        [Obsolete("Use plural DailyAchievementRewards")] [ProtoMember(3)]
        public DailyAchievementReward DailyAchievementReward { get; set; }

        [ProtoMember(4)]
        public bool UserReceivedDailyAchievementReward { get; set; }

        [ProtoMember(5)]
        public List<GrantedLineItemAdjustmentDto> RewardsReceived { get; set; }
        
        [ProtoMember(6)]
        public List<GrantedLineItemAdjustmentDto> DailyRewardsReceived { get; set; }
        
        [ProtoMember(7)] 
        public List<LineItemAdjustmentDto> DailyAchievementRewards {get; set;}

        [ProtoMember(8)]
        public bool CompletedAllDailyAchievements { get; set; }
    }
}
