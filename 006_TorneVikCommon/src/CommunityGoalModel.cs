/*
 * Protobuf contract for a community goal: a title, a list of tiers, and a list of completion
 * rewards.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommunityGoalModel
    {
        [ProtoMember(1)]
        public string Title { get; set; }
        [ProtoMember(2)]
        public List<CommunityTierModel> Tiers { get; set; }
        [ProtoMember(3)]
        public List<RewardModel> CompletionRewards { get; set; }
    }
}
