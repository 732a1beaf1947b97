/*
 * Defines protobuf head-to-head stat records that share a creation date and a play count, and lets
 * a caller get the same stat seen from the opponent's side. GetInverted calls the subclass's
 * Invert, then copies the shared base fields onto the result, so subclasses only swap their own
 * fields.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public abstract class PvPCustomStatDto
    {
        [ProtoMember(1)]
        public DateTime? CreationDate { get; set; }

        [ProtoMember(2)]
        public long TotalPlayed { get; set; }

        /// <summary>
        /// Generates a new PvPCustomStatDto of the same type, but with properties transposed.
        /// Example - ClosestGameStat has two properties representing scores - "Score" and "OpponentScore".
        /// GetInverted will swap these values and return a new instance.
        /// </summary>
        public PvPCustomStatDto GetInverted()
        {
            // Invert builds the subclass-specific result; the base fields are set after it, so
            // overrides need not copy them.
            PvPCustomStatDto inverted = Invert();

            inverted.CreationDate = CreationDate;
            inverted.TotalPlayed = TotalPlayed;

            return inverted;
        }

        protected abstract PvPCustomStatDto Invert();
    }

    [ProtoContract]
    public class CloseGamesStatDto : PvPCustomStatDto
    {
        [ProtoMember(1)]
        public long Count { get; set; }

        protected override PvPCustomStatDto Invert()
        {
            // Count has no per-side counterpart, so the same instance comes back and GetInverted
            // reassigns its own unchanged date and total.
            return this;
        }
    }

    [ProtoContract]
    public class ClosestGameStatDto : PvPCustomStatDto
    {
        [ProtoMember(1)]
        public int Month { get; set; }

        [ProtoMember(2)]
        public int Score { get; set; }

        [ProtoMember(3)]
        public int OpponentScore { get; set; }

        protected override PvPCustomStatDto Invert()
        {
            // Example: Month 3, Score 21, OpponentScore 17 becomes Month 3, Score 17,
            // OpponentScore 21, and the original keeps its values.
            return new ClosestGameStatDto
                   {
                       Month = this.Month,
                       Score = this.OpponentScore,
                       OpponentScore = this.Score
                   };
        }
    }

    [ProtoContract]
    public class BiggestBlowoutStatDto : PvPCustomStatDto
    {
        [ProtoMember(1)]
        public int Month { get; set; }

        [ProtoMember(2)]
        public int Score { get; set; }

        [ProtoMember(3)]
        public int OpponentScore { get; set; }

        protected override PvPCustomStatDto Invert()
        {
            // Same swap as ClosestGameStatDto, with Month carried over unchanged.
            return new BiggestBlowoutStatDto
                   {
                       Month = this.Month,
                       Score = this.OpponentScore,
                       OpponentScore = this.Score
                   };
        }
    }
}
