/*
 * Clears the cells named by its BoosterType when it goes off, through Matched or Activate. A
 * set-off flag makes each booster run its effect once. It gathers the pieces the effect covers,
 * runs its own base Matched, then matches each gathered piece. Each piece's delay grows with its
 * distance, so the effect appears to spread outward.
 */
using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A booster at work on the board: made on its target cell by Booster.Create's boosters (off
    /// the grid), or left on the board by a passive power (IsOnBoardPiece) until matched or
    /// tapped. Going off, it clears what its type names: the target, its row, column, both, the
    /// diagonals, all eight lines, the cells around it, two rows or columns, or its colour.
    /// </summary>
    public class BoosterObject : BoardBaseObject
    {
        /// <summary>
        /// Radius passed to GetAoE for EXPLOSION_BREAKER; unknown types fall to the default case,
        /// which uses radius 1.
        /// </summary>
        private const int ExplosionRadius = 3;

        [UnityEngine.SerializeField] private BoosterType _type = BoosterType.INVALID;

        /// <summary>
        /// Guards against a second run, for instance when a chained blast reaches this booster
        /// while it is still spreading its own.
        /// </summary>
        private bool _isSetOff;

        public bool IsOnBoardPiece { get; set; }

        public BoosterType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            _isSetOff = false;
            // Init returns the booster to an unfired state that is not an on-board piece.
            IsOnBoardPiece = false;
            base.Init(board, info, placeholder);
        }

        public void Activate()
        {
            // Sets the booster off at once, as a direct hit rather than a match next to it.
            Matched(false, 0f);
        }

        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            if (IsDestroyed || _isSetOff || GameBoard == null)
            {
                return;
            }
            // Raised before any piece is gathered or matched, so re-entrant calls return at the
            // guard above.
            _isSetOff = true;

            List<BoardBaseObject> pieces = new List<BoardBaseObject>();
            int row = Info.Row;
            int column = Info.Column;
            switch (Type)
            {
                case BoosterType.ROW_BREAKER:
                    GameBoard.GetEntireRow(row, column, pieces);
                    break;
                case BoosterType.COLUMN_BREAKER:
                    GameBoard.GetEntireColumn(row, column, pieces);
                    break;
                case BoosterType.PLUS_BREAKER:
                    GameBoard.GetEntireRow(row, column, pieces);
                    GameBoard.GetEntireColumn(row, column, pieces);
                    break;
                case BoosterType.X_BREAKER:
                    GameBoard.GetDiagonal(row, column, pieces);
                    GameBoard.GetAntiDiagonal(row, column, pieces);
                    break;
                case BoosterType.STAR_BREAKER:
                    GameBoard.GetEntireRow(row, column, pieces);
                    GameBoard.GetEntireColumn(row, column, pieces);
                    GameBoard.GetDiagonal(row, column, pieces);
                    GameBoard.GetAntiDiagonal(row, column, pieces);
                    break;
                case BoosterType.EXPLOSION_BREAKER:
                    GameBoard.GetAoE(row, column, ExplosionRadius, pieces);
                    break;
                case BoosterType.DOUBLE_ROW_BREAKER:
                    GameBoard.GetEntireRow(row, column, pieces);
                    // Row 0 is at the bottom, so the second row is the one above. It is added only
                    // inside the visible area: at MaxRow 8, a booster on row 8 clears row 8 alone.
                    if (row + 1 <= GameBoard.CurrentVisibleArea.MaxRow)
                    {
                        GameBoard.GetEntireRow(row + 1, column, pieces);
                    }
                    break;
                case BoosterType.DOUBLE_COLUMN_BREAKER:
                    GameBoard.GetEntireColumn(row, column, pieces);
                    // Same rule to the right: the extra column is taken only while column + 1
                    // stays within MaxColumn.
                    if (column + 1 <= GameBoard.CurrentVisibleArea.MaxColumn)
                    {
                        GameBoard.GetEntireColumn(row, column + 1, pieces);
                    }
                    break;
                case BoosterType.COLOR_BREAKER:
                    // Uses the booster's own colour and keeps only the visible pieces a colour
                    // breaker may affect.
                    pieces.AddRange(GameBoard.FindAllVisiblePieces(Info.Color).FindAll(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)));
                    break;
                default:
                    GameBoard.GetAoE(row, column, 1, pieces);
                    break;
            }

            // The booster's own match runs before the gathered pieces are matched.
            base.Matched(isAdjacentMatch, visualDelay);

            foreach (BoardBaseObject piece in pieces)
            {
                if (piece != this && !piece.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(piece.Info.Type))
                {
                    // The delay is the distance divided by twice the trail speed, so a piece twice
                    // as far away goes off twice as late.
                    float delay = (piece.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    piece.Matched(false, visualDelay + delay);
                }
            }
        }
    }
}
