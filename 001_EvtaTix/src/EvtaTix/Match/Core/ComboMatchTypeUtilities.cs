/*
 * Maps a pair of board piece types to one combined ComboMatchType by converting each type to its
 * own flag and OR-ing the two flags together.
 */
namespace EvtaTix.Match.Core
{
    public static class ComboMatchTypeUtilities
    {
        /// <summary>
        /// Get the matchtype.
        /// Different match types can be | ored into one number.
        /// </summary>
        public static ComboMatchType GetComboType(BoardPieceType type1, BoardPieceType type2)
        {
            // The operands are symmetric, so swapping the pieces gives the same result, and a
            // repeated type gives its single flag: Gem with Gem yields Regular.
            return ConvertType(type1) | ConvertType(type2);
        }

        private static ComboMatchType ConvertType(BoardPieceType type)
        {
            switch (type)
            {
                case BoardPieceType.Gem:
                    return ComboMatchType.Regular;
                // Horizontal and vertical four-match pieces share the MatchFour flag, so the
                // direction is lost in the combined value.
                case BoardPieceType.HMatchFour:
                case BoardPieceType.VMatchFour:
                    return ComboMatchType.MatchFour;
                case BoardPieceType.MatchFive:
                    return ComboMatchType.MatchFive;
                case BoardPieceType.MatchSix:
                    return ComboMatchType.MatchSix;
                case BoardPieceType.MatchT:
                    return ComboMatchType.MatchT;
                case BoardPieceType.MatchL:
                    return ComboMatchType.MatchL;
                default:
                    return ComboMatchType.None;                    
            }
        }
    }
}
