using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class FinishedTournamentPlayerDto
    {
        /// <summary>
        /// Nullable Rank and Score let an absent value be told apart from zero. PrizesWon arrives
        /// null when sent empty.
        /// </summary>
        [ProtoMember(1)]
        public long? Rank { get; set; }
        [ProtoMember(2)]
        public long? Score { get; set; }
        [ProtoMember(3)]
        public List<TournamentCommodity> PrizesWon { get; set; }

        /// <summary>
        /// A guid representing that this tournament finish has been locked, so the inbox generation won't be fired again
        /// </summary>
        [ProtoMember(4)]
        public string PrizesWonRewardInboxId { get; set; }
    }
}
