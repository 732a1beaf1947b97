using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One match: the piece it is built around (Origin), the pieces in line with it on each axis,
    /// and the bonus piece it creates. A special match is a single piece set off on its own (a
    /// bonus piece, a booster); a combo match is a combo piece.
    /// </summary>
    public class MatchInfo
    {
        private readonly List<BoardBaseObject> _horizontalMatches = new List<BoardBaseObject>();
        private readonly List<BoardBaseObject> _verticalMatches = new List<BoardBaseObject>();

        public MatchInfo(BoardBaseObject origin, bool isSpecialMatch = false)
        {
            Origin = origin;
            IsSpecialMatch = isSpecialMatch;
            IsComboMatch = origin is BonusComboPiece;
            AllMatchedPieces = new List<BoardBaseObject> { origin };
        }

        public BoardBaseObject Origin { get; private set; }

        public bool IsSpecialMatch { get; private set; }

        public bool IsComboMatch { get; private set; }

        /// <summary>
        /// The origin first, then every piece added on either axis.
        /// </summary>
        public List<BoardBaseObject> AllMatchedPieces { get; private set; }

        /// <summary>
        /// Other pieces in the origin's row run (the origin not counted).
        /// </summary>
        public List<BoardBaseObject> HorizontalMatches { get { return _horizontalMatches; } }

        /// <summary>
        /// Other pieces in the origin's column run (the origin not counted).
        /// </summary>
        public List<BoardBaseObject> VerticalMatches { get { return _verticalMatches; } }

        public BonusInfo CreatedBonus { get; set; }

        /// <summary>
        /// Adds a piece of the origin's row. A forced piece joins the match whatever its colour.
        /// </summary>
        public void AddHorizontalMatch(BoardBaseObject piece, bool forced = false)
        {
            AddMatch(_horizontalMatches, piece, forced);
        }

        public void AddVerticalMatch(BoardBaseObject piece, bool forced = false)
        {
            AddMatch(_verticalMatches, piece, forced);
        }

        private void AddMatch(List<BoardBaseObject> axis, BoardBaseObject piece, bool forced)
        {
            if (piece == null || AllMatchedPieces.Contains(piece) || (!forced && !Origin.IsMatched(piece)))
            {
                return;
            }

            axis.Add(piece);
            AllMatchedPieces.Add(piece);
        }
    }
}
