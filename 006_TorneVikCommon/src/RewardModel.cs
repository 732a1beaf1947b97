using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// A reward for ranking on leaderboards or tournaments
    /// </summary>
    [ProtoContract]
    public class RewardModel : ICommodityReward
    {
        /// <summary>
        /// The key for the commodity that is rewarded. Ex: Gold
        /// </summary>
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        /// <summary>
        /// The reward's category of commodity. Ex: Wager; this key comes from BuddyCashCategory.Key, which is the string name.
        /// </summary>
        [ProtoMember(2)]
        public string CategoryKey { get; set; }

        /// <summary>
        /// The number of commodities to award
        /// </summary>
        [ProtoMember(3)]
        public int Quantity { get; set; }

        /// <summary>
        /// The type of reward item. Only commodity rewards currently supported.
        /// </summary>
        [ProtoMember(5)]
        public CommodityItemType ItemType { get; set; }
    }
}
