using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// A model for thresholds and associated rewards
    /// </summary>
    [ProtoContract]
    public class RankRewardModel
    {
        /// <summary>
        /// List of rewards associated with this rank threshold.
        /// </summary>
        [ProtoMember(1)]
        public List<RewardModel> Rewards { get; set; }

        /// <summary>
        /// Rank threshold which the rewards are based upon
        /// </summary>
        [ProtoMember(2)]
        public int RankThreshold { get; set; }

        /// <summary>
        /// Should the leaderboards use the percentage rank
        /// </summary>
        [ProtoMember(3)]
        public LeaderboardRankMethod RankMethod { get; set; }
    }
}
