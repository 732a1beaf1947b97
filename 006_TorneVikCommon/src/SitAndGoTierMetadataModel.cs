using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common.Modules.SitAndGo;

namespace TorneVik.Common
{
    /// <summary>
    /// Contains all configuration metadata for cost, payout, prizes, and time limits of a specific Sit And Go Tier.
    /// </summary>
    [ProtoContract]
    public class SitAndGoTierMetadataModel
    {
        /// <summary>
        /// Gets or sets the tier id.
        /// </summary>
        /// <value>The tier id.</value>
        [ProtoMember(1)]
        public int TierId { get; set; }

        /// <summary>
        /// Gets or sets the name of the tier.
        /// </summary>
        /// <value>The name of the tier.</value>
        [ProtoMember(2)]
        public string TierName { get; set; }

        /// <summary>
        /// Gets or sets the tier description.
        /// </summary>
        /// <value>The tier description.</value>
        [ProtoMember(3)]
        public string TierDescription { get; set; }

        /// <summary>
        /// Gets or sets the entry commodity key.
        /// </summary>
        /// <value>The entry commodity key.</value>
        [ProtoMember(4)]
        public string EntryCommodityKey { get; set; }

        /// <summary>
        /// Gets or sets the entry commodity quantity.
        /// </summary>
        /// <value>The entry commodity quantity.</value>
        [ProtoMember(5)]
        public int EntryCommodityQuantity { get; set; }

        /// <summary>
        /// Gets or sets the number free entries.
        /// </summary>
        /// <value>The number free entries.</value>
        [ProtoMember(6)]
        public int NumFreeEntries { get; set; }

        /// <summary>
        /// Gets or sets the maximum players.
        /// </summary>
        /// <value>The maximum players.</value>
        [ProtoMember(7)]
        public int MaxPlayers { get; set; }

        /// <summary>
        /// Gets or sets the maximum duration minutes.
        /// </summary>
        /// <value>The maximum duration minutes.</value>
        [ProtoMember(8)]
        public int MaxDurationMinutes { get; set; }

        /// <summary>
        /// Gets or sets the tier icon URL.
        /// </summary>
        /// <value>The tier icon URL.</value>
        [ProtoMember(9)]
        public string TierIconUrl { get; set; }

        /// <summary>
        /// Tags 10 to 17 are read by number on both sides; renumbering or reusing one breaks
        /// payloads already written. An empty RankRewards list is not written, so it arrives null.
        /// </summary>
        [ProtoMember(10)]
        public List<SitAndGoRankReward> RankRewards { get; set; }

        /// <summary>
        /// An empty or null dictionary is not written either, so the receiver sees null rather than
        /// an empty map.
        /// </summary>
        [ProtoMember(11)]
        public Dictionary<string, string> Metadata { get; set; }

        [ProtoMember(12)]
        public int LastEntryMinutes { get; set; }

        /// <summary>
        /// Enums go on the wire as their numeric values, so renumbering SitAndGoFinalizeStrategy
        /// members changes the meaning of stored and in-flight values.
        /// </summary>
        [ProtoMember(13)]
        public SitAndGoFinalizeStrategy FinalizationStrategy { get; set; }

        [ProtoMember(14)]
        public List<LineItemAdjustmentDto> RetryCosts { get; set; }

        [ProtoMember(15)]
        public List<SitAndGoTierScheduleDto> Schedules { get; set; }

        [ProtoMember(16)]
        public int MinJackpotAmount { get; set; }

        /// <summary>
        /// HouseTake and JackpotShare are doubles while Quantity and MinJackpotAmount are ints, so
        /// rounding to whole amounts happens wherever these are applied, not in this contract.
        /// </summary>
        [ProtoMember(17)]
        public double HouseTake { get; set; }
    }
}
