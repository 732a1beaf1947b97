/*
 * Protobuf contract for one community tier: an integer event-currency quantity, a title, an image
 * URL, a double donation amount, and the tier's rewards.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract()]
    public class CommunityTierModel
    {
        [ProtoMember(1)]
        public int EventCurrencyQuantity { get; set; }
        [ProtoMember(2)]
        public string Title { get; set; }
        [ProtoMember(3)]
        public string ImageUrl { get; set; }
        [ProtoMember(4)]
        public double DonationAmount { get; set; }
        [ProtoMember(5)]
        public List<RewardModel> Rewards { get; set; }
    }
}
