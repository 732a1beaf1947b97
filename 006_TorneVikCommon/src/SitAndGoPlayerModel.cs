using System.Collections.Generic;
using System.Runtime.Serialization;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Contains information for the current player in the given Sit And Go game.
    /// </summary>
    [DataContractAttribute]
    [ProtoContract]
    public class SitAndGoPlayerModel
    {
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>The user identifier.</value>
        [DataMemberAttribute]
        [ProtoMember(1)]
        public int UserId { get; set; }

        /// <summary>
        /// The room id for this instance of the player's tournament
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(2)]
        public string RoomId { get; set; }

        /// <summary>
        /// When the player entered the sit and go
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(3)]
        public System.DateTime EntryDate { get; set; }

        /// <summary>
        /// The current status of the player in this sit and go
        /// </summary>
        [ProtoMember(4)]
        public SitAndGoStatus Status { get; set; }

        /// <summary>
        /// The serializer can't serialize enums, so we use this as a pass through get/set property for the JSON interaction.
        /// This is a band-aid until we refactor DataMember to be protobuf
        /// </summary>
        public int StatusOrdinal
        {
            get
            {
                // Status has ProtoMember but no DataMember, so DataContract serializers skip it;
                // this getter exposes the same value as an int.
                return (int)Status;
            }
            set
            {
                // The cast has no range check, so any int is stored, even one that matches no
                // named SitAndGoStatus value.
                Status = (SitAndGoStatus)value;
            }
        }

        /// <summary>
        /// The rank the user has finished at
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(5)]
        public int? Rank { get; set; }

        /// <summary>
        /// The number of entries for this tournament
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(6)]
        public int? NumEntries { get; set; }

        /// <summary>
        /// The score for this tournament
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(7)]
        public long Score { get; set; }

        /// <summary>
        /// protobuf-net writes nothing for an empty list, so a receiver may get null here rather
        /// than an empty RewardsWon.
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(8)]
        public IList<SitAndGoReward> RewardsWon { get; set; }

        /// <summary>
        /// The whole tier, with its RankRewards, RetryCosts and Schedules, travels inside every
        /// player model.
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(9)]
        public SitAndGoTierMetadataModel SitAndGoTier { get; set; }

        /// <summary>
        /// A guid representing that this sitandgo has been locked, so the inbox generation won't be fired again
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(10)]
        public string RewardsWonRewardInboxId { get; set; }

        /// <summary>
        /// When the sit and go was completed (only populated when StatusOrdinal is Finished)
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(11)]
        public System.DateTime? CompletionDate { get; set; }

        /// <summary>
        /// Tags 1 to 14 are matched by number on both sides; reusing or renumbering one breaks
        /// payloads already written with the old numbers.
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(12)]
        public int NumPlayerEntries { get; set; }

        /// <summary>
        /// Can only filled in for active games
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(13)]
        public LineItemAdjustmentDto RetryCost { get; set; }

        /// <summary>
        /// How much this is worth if the player won it
        /// </summary>
        [DataMemberAttribute]
        [ProtoMember(14)]
        public SitAndGoReward JackpotPool { get; set; }

        /// <summary>
        /// Metadata has neither DataMember nor ProtoMember, so neither serializer carries it and it
        /// is null after deserializing.
        /// </summary>
        public IDictionary<string, string> Metadata { get; set; }
    }
}
