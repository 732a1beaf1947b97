/*
 * Protobuf contract for a personal goal: a title, three integer threshold settings (count, base
 * quantity and increase quantity), and a ThresholdRewards list.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoContract]
    public class PersonalGoalModel
    {
        [ProtoMember(1)]
        public string Title { get; set; }
        [ProtoMember(2)]
        public int ThresholdCount { get; set; }
        [ProtoMember(3)]
        public int ThresholdBaseQuantity { get; set; }
        [ProtoMember(4)]
        public int ThresholdIncreaseQuantity { get; set; }
        [ProtoMember(5)]
        public List<RewardModel> ThresholdRewards { get; set; }
    }
}
