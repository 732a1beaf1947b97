using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Contains all tournament metadata aggregations including cost, prizes, and user entries for a given Tier.
    /// Tiers are copies of given tournament parameters, a specific version of a tournament.
    /// </summary>
    [ProtoContract]
    public class SitAndGoTierModel
    {
        /// <summary>
        /// Gets or sets the tier metadata.
        /// </summary>
        /// <value>The tier metadata.</value>
        [ProtoMember(1)]
        public SitAndGoTierMetadataModel TierMetadata { get; set; }

        /// <summary>
        /// Gets or sets the average score for all users in a tier.
        /// </summary>
        /// <value>The average score for tier.</value>
        [ProtoMember(2)]
        public long AverageScore { get; set; }

        /// <summary>
        /// Gets or sets the number of user entries for today.
        /// </summary>
        /// <value>The number user entries.</value>
        [ProtoMember(3)]
        public int NumUserEntriesToday { get; set; }

        /// <summary>
        /// Gets or sets the next entry commodity key. (May be null, used to display dialogs of pricing information)
        /// </summary>
        /// <value>The next entry commodity key.</value>
        [ProtoMember(4)]
        public string NextEntryCommodityKey { get; set; }

        /// <summary>
        /// Gets or sets the next entry commodity quantity. (May be negative, used to display dialogs of pricing information)
        /// </summary>
        /// <value>The next entry commodity quantity.</value>
        [ProtoMember(5)]
        public int NextEntryCommodityQuantity { get; set; }
    }
}
