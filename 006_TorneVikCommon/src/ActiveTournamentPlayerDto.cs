/*
 * Protobuf message with one player's standing in an active tournament: paid and total entry
 * counts, free-entry and video flags, and a best score.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ActiveTournamentPlayerDto
    {
        [ProtoMember(1)]
        public int NumEntries { get; set; }
        [ProtoMember(2)]
        public bool HasFreeEntry { get; set; }
        /// <summary>
        /// Nullable, so a player with no score yet can be told apart from one who scored zero.
        /// </summary>
        [ProtoMember(3)]
        public long? HighScore { get; set; }
        [ProtoMember(4)]
        public bool CanUseIncentivizedVideo { get; set; }
        [ProtoMember(5)]
        public int NumPaidEntries { get; set; }
    }
}
