using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Contains rewards for users at a given rank in a Sit And Go tier
    /// </summary>
    [ProtoContract]
    public class SitAndGoRankReward
    {
        /// <summary>
        /// Gets or sets the rewards.
        /// </summary>
        /// <value>
        /// The rewards.
        /// </value>
        [ProtoMember(1)]
        public List<SitAndGoReward> Rewards { get; set; }

        /// <summary>
        /// Gets or sets the rank threshold.
        /// </summary>
        /// <value>The rank threshold.</value>
        [ProtoMember(2)]
        public int RankThreshold { get; set; }

        /// <summary>
        /// Gets or sets the rank method.
        /// </summary>
        /// <value>The rank method.</value>
        [ProtoMember(3)]
        public LeaderboardRankMethod RankMethod { get; set; }

        /// <summary>
        /// Gets or sets the jackpot share.
        /// </summary>
        /// <value>The jackpot share.</value>
        [ProtoMember(4)]
        public double JackpotShare { get; set; }
    }
}
