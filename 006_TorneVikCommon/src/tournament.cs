using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Full tournament view: header, leaderboard IDs, reward standings and the requesting player's
    /// state.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class TournamentDto
    {
        /// <summary>
        /// Tag numbers, not declaration order, identify fields on the wire; tag 5 sits between 2
        /// and 3 here and must keep its number.
        /// </summary>
        [ProtoMember(1)]
        public TournamentHeaderDto TournamentMetadata { get; set; }

        /// <summary>
        /// The ID of the leaderboard that is used to track current scores
        /// Apps are expected to server-request this leaderboard.
        /// </summary>
        [ProtoMember(2)]
        public string LeaderboardId { get; set; }

        /// <summary>
        /// The ID of the leaderboard that is used to track current scores
        /// Apps are expected to server-request this leaderboard.
        /// This leaderboard is filtered by player's buddies list.
        /// </summary>
        [ProtoMember(5)]
        public string BuddiesLeaderboardId { get; set; }

        /// <summary>
        /// The rank-reward mappings for a Tournament.
        /// </summary>
        [ProtoMember(3)]
        public List<TournamentRankStandingDto> Standings { get; set; }

        /// <summary>
        /// The interpreted information about player in context of this tournament.
        /// </summary>
        [ProtoMember(4)]
        public ActiveTournamentPlayerDto PlayerData { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class TournamentHistoryResponse
    {
        [ProtoMember(1)]
        public List<TournamentHistoryDto> TournamentHistory { get; set; }
    }

    [ProtoContract]
    public class TournamentHistoryDto
    {
        [ProtoMember(1)]
        public TournamentHeaderDto TournamentMetadata { get; set; }
        [ProtoMember(2)]
        public FinishedTournamentPlayerDto TournamentPlayer { get; set; }
    }

    /// <summary>
    /// Descriptive and scheduling data shared by active and historical tournament views.
    /// </summary>
    [ProtoContract]
    public class TournamentHeaderDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string Description { get; set; }

        [ProtoMember(4)]
        public DateTime Start { get; set; }

        /// <summary>
        /// Null when the tournament has no scheduled end.
        /// </summary>
        [ProtoMember(5)]
        public DateTime? End { get; set; }

        /// <summary>
        /// Null when no separate last-entry time is set.
        /// </summary>
        [ProtoMember(6)]
        public DateTime? LastEntry { get; set; }

        [ProtoMember(7)]
        public TournamentType Type { get; set; }

        /// <summary>
        /// Ordered by entry count: the first element is the cost of the first paid entry.
        /// </summary>
        [ProtoMember(8)]
        public List<TournamentCommodity> EntryCost { get; set; }

        /// <summary>
        /// Takes the number of entries already paid for and returns the cost of the next one.
        /// </summary>
        public TournamentCommodity GetCurrentEntryCost(int numPaidEntries)
        {
            // Entries past the end of the list reuse the last price, so the final entry sets the
            // cost of every later paid entry. With three costs, numPaidEntries 0, 1 and 2 pick
            // indexes 0, 1 and 2, and 5 also picks 2. An empty or null EntryCost throws, and a
            // negative count gives a negative index that also throws.
            int index = Math.Min(numPaidEntries, EntryCost.Count - 1);
            return EntryCost[index];
        }

        [ProtoMember(9)]
        public TournamentStatus Status { get; set; }

        [ProtoMember(10)]
        public string IconUrl { get; set; }

        /// <summary>
        /// May contain things like daily scoring restrictions, metric names, number of iterations, etc.
        /// Client display code uses this.
        /// </summary>
        [ProtoMember(11)]
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// The order in which tournaments will be displayed to the user.
        /// Higher values get displayed higher.
        /// </summary>
        [ProtoMember(12)]
        public int SortOrder { get; set; }

        /// <summary>
        /// Determines if the game leaderboard will use this tournament's ID
        /// or will use a sharded version of it.
        /// </summary>
        [ProtoMember(13)]
        public bool DynamicallySharded { get; set; }
    }

    /// <summary>
    /// One reward tier, reached by a rank threshold or a score threshold.
    /// </summary>
    [ProtoContract]
    public class TournamentRankStandingDto
    {
        /// <summary>
        /// A collection of rewards that map to the specified rank threshold.
        /// </summary>
        [ProtoMember(1)]
        public List<TournamentCommodity> Rewards { get; set; }

        /// <summary>
        /// The method by which the score for the tournament was computed.
        /// </summary>
        [ProtoMember(2)]
        public LeaderboardRankMethod RankMethod { get; set; }

        /// <summary>
        /// The threshold to gain the rewards.  This could be a percentile (0 - 100) or a rank.
        /// </summary>
        [ProtoMember(3)]
        public int RankThreshold { get; set; }

        /// <summary>
        /// The threshold score to gain the rewards.
        /// </summary>
        [ProtoMember(4)]
        public long RankScore { get; set; }
    }

    /// <summary>
    /// Both an entry price and a reward line item.
    /// </summary>
    [ProtoContract]
    public class TournamentCommodity : ICommodityDecimalReward
    {
        /// <summary>
        /// The commodity key.
        /// </summary>
        [ProtoMember(1)]
        public string Key { get; set; }

        /// <summary>
        /// The category that the commodity belongs to.
        /// </summary>
        [ProtoMember(2)]
        public string CategoryKey { get; set; }

        /// <summary>
        /// The initial quantity of the commodity.
        /// </summary>
        [ProtoMember(3)]
        public decimal Quantity { get; set; }

        /// <summary>
        /// The type of item.
        /// Virtual means the commodity is awarded in an authoritative way.
        /// Physical means the commodity will be awarded by some other process.
        /// </summary>
        [ProtoMember(4)]
        public CommodityItemType ItemType { get; set; }

        /// <summary>
        /// Tag 5 is skipped; reusing it would clash with any data still written under that tag.
        /// </summary>
        [ProtoMember(6)]
        public bool IsHidden { get; set; }
    }

    /// <summary>
    /// The expected key and cost let the request carry the price the client saw.
    /// </summary>
    [ProtoContract]
    public class TournamentEntryRequest
    {
        [ProtoMember(1)]
        public string TournamentId { get; set; }

        [ProtoMember(2)]
        public int UserId { get; set; }

        [ProtoMember(3)]
        public string GameId { get; set; }

        /// <summary>
        /// The key of the expected entry commodity type.
        /// </summary>
        [ProtoMember(4)]
        public string ExpectedEntryCommodityKey { get; set; }
        /// <summary>
        /// The expected entry cost.
        /// </summary>
        [ProtoMember(5)]
        public decimal? ExpectedEntryCost { get; set; }

        /// <summary>
        /// Tag 6 is skipped in this message.
        /// </summary>
        [ProtoMember(7)]
        public bool IncentivizedVideoOverrideCost { get; set; }
    }

    [ProtoContract]
    public class TournamentsFilter
    {
        [ProtoMember(1)]
        public TournamentType Type { get; set; }

        /// <summary>
        /// Tag 2 is skipped. Null leaves the count unset.
        /// </summary>
        [ProtoMember(3)]
        public int? Count { get; set; }
    }

    [ProtoContract]
    public class TournamentInviteRequest : Request
    {
        /// <summary>
        /// Parameterless constructor kept for the serializer to create instances.
        /// </summary>
        public TournamentInviteRequest()
        {
        }

        /// <summary>
        /// Stores the list reference as given; it is not copied.
        /// </summary>
        public TournamentInviteRequest(List<int> userIds, string tournamentId)
        {
            UserIds = userIds;
            TournamentId = tournamentId;
        }

        [ProtoMember(1)]
        public List<int> UserIds { get; set; }

        [ProtoMember(2)]
        public string TournamentId { get; set; }
    }
}
