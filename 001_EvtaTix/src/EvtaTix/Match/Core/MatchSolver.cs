using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Finds matches and moves on a board. A match is a run of three or more pieces of one
    /// colour in a row or a column; runs that cross form one match around the crossing piece.
    /// The shape decides the bonus piece left behind: a line of six or more makes a MatchSix, of
    /// five a MatchFive, crossing runs a MatchL (crossing at both ends) or MatchT, a line of four
    /// a HMatchFour (row) or VMatchFour (column).
    /// </summary>
    public static class MatchSolver
    {
        private static readonly Side[] _neighbourSides = { Side.Top, Side.Bottom, Side.Left, Side.Right };

        /// <summary>
        /// The match the piece is part of where it stands, or null.
        /// </summary>
        public static MatchInfo GetMatches(Board board, BoardBaseObject piece)
        {
            if (!CanMatch(board, piece))
            {
                return null;
            }

            List<BoardBaseObject> horizontal = GetRun(board, piece, Side.Left, Side.Right);
            List<BoardBaseObject> vertical = GetRun(board, piece, Side.Bottom, Side.Top);
            bool matchesHorizontally = horizontal.Count + 1 >= 3;
            bool matchesVertically = vertical.Count + 1 >= 3;
            if (!matchesHorizontally && !matchesVertically)
            {
                return null;
            }

            MatchInfo match = new MatchInfo(piece);
            if (matchesHorizontally)
            {
                horizontal.ForEach(p => match.AddHorizontalMatch(p));
            }
            if (matchesVertically)
            {
                vertical.ForEach(p => match.AddVerticalMatch(p));
            }

            BoardPieceType? bonus = GetBonusType(board, piece, match);
            if (bonus.HasValue)
            {
                match.CreatedBonus = new BonusInfo(piece.Info.Row, piece.Info.Column, bonus.Value, piece.Info.Color);
            }

            return match;
        }

        /// <summary>
        /// Every match on the visible board, or null when there is none. Runs are found first;
        /// runs sharing a piece are one match built around that piece, a lone run is built around
        /// its middle piece.
        /// </summary>
        public static MatchesInfo GetMatches(Board board)
        {
            List<List<BoardBaseObject>> runs = new List<List<BoardBaseObject>>();
            foreach (BoardBaseObject piece in board.GetAllVisiblePieces())
            {
                if (!CanMatch(board, piece))
                {
                    continue;
                }

                // A run is taken from its first piece only: the one with no match before it.
                BoardBaseObject left = board.GetPiece(piece, Side.Left);
                if (!(CanMatch(board, left) && piece.IsMatched(left)))
                {
                    List<BoardBaseObject> run = GetRun(board, piece, Side.Null, Side.Right);
                    if (run.Count + 1 >= 3)
                    {
                        run.Insert(0, piece);
                        runs.Add(run);
                    }
                }

                BoardBaseObject below = board.GetPiece(piece, Side.Bottom);
                if (!(CanMatch(board, below) && piece.IsMatched(below)))
                {
                    List<BoardBaseObject> run = GetRun(board, piece, Side.Null, Side.Top);
                    if (run.Count + 1 >= 3)
                    {
                        run.Insert(0, piece);
                        runs.Add(run);
                    }
                }
            }

            if (runs.Count == 0)
            {
                return null;
            }

            MatchesInfo matches = new MatchesInfo();
            List<BoardBaseObject> taken = new List<BoardBaseObject>();
            foreach (List<BoardBaseObject> run in runs)
            {
                if (run.Exists(p => taken.Contains(p)))
                {
                    continue;
                }

                BoardBaseObject origin = run[(run.Count - 1) / 2];
                foreach (List<BoardBaseObject> other in runs)
                {
                    if (other != run)
                    {
                        BoardBaseObject crossing = run.Find(p => other.Contains(p));
                        if (crossing != null)
                        {
                            origin = crossing;
                            break;
                        }
                    }
                }

                MatchInfo match = GetMatches(board, origin);
                if (match == null)
                {
                    continue;
                }

                taken.AddRange(match.AllMatchedPieces);
                matches.AddMatchInfo(match);
            }

            return matches.AllMatchesInfo.Count == 0 ? null : matches;
        }

        /// <summary>
        /// Two pieces whose swap sets them off together instead of matching: two bonus pieces, or a
        /// MatchFive or MatchSix with a plain gem.
        /// </summary>
        public static bool IsSpecialMatch(BoardBaseObject piece1, BoardBaseObject piece2, out ComboMatchType comboType)
        {
            comboType = ComboMatchTypeUtilities.GetComboType(piece1.Info.Type, piece2.Info.Type);
            bool bothBonus = BoardPieceUtilities.IsBonusPiece(piece1.Info.Type) && BoardPieceUtilities.IsBonusPiece(piece2.Info.Type);
            bool rainbowAndGem = comboType == (ComboMatchType.Regular | ComboMatchType.MatchFive)
                || comboType == (ComboMatchType.Regular | ComboMatchType.MatchSix);
            if (bothBonus || rainbowAndGem)
            {
                return true;
            }

            comboType = ComboMatchType.None;
            return false;
        }

        public static bool AreVerticalOrHorizontalNeighbors(BoardBaseObject piece1, BoardBaseObject piece2)
        {
            int rowDistance = System.Math.Abs(piece1.Info.Row - piece2.Info.Row);
            int columnDistance = System.Math.Abs(piece1.Info.Column - piece2.Info.Column);
            return rowDistance + columnDistance == 1;
        }

        /// <summary>
        /// Every swap of two neighbouring movable pieces that makes a match or sets off a combo.
        /// A swap that matches on both sides gives a move for each of its two pieces.
        /// </summary>
        public static List<BoardMoveData> GetPossibleMoves(Board board)
        {
            List<BoardMoveData> moves = new List<BoardMoveData>();
            foreach (BoardBaseObject piece in board.GetAllVisiblePieces())
            {
                foreach (Side side in new[] { Side.Right, Side.Top })
                {
                    BoardBaseObject other = board.GetPiece(piece, side);
                    if (!CanSwap(board, piece) || !CanSwap(board, other) || other == piece)
                    {
                        continue;
                    }

                    ComboMatchType comboType;
                    if (IsSpecialMatch(piece, other, out comboType))
                    {
                        BoardMoveData combo = new BoardMoveData();
                        combo.Movers.Add(piece);
                        combo.MoveSides.Add(GravityUtils.ToGravity(side));
                        combo.Movers.Add(other);
                        combo.MoveSides.Add(GravityUtils.ToGravity(GravityUtils.OppositeSide(side)));
                        combo.BonusBroken = true;
                        moves.Add(combo);
                        continue;
                    }

                    board.Swap(piece, other);
                    BoardMoveData pieceMove = GetMove(board, piece, side);
                    BoardMoveData otherMove = GetMove(board, other, GravityUtils.OppositeSide(side));
                    board.Swap(piece, other);

                    if (pieceMove != null)
                    {
                        moves.Add(pieceMove);
                    }
                    if (otherMove != null)
                    {
                        moves.Add(otherMove);
                    }
                }
            }

            return moves;
        }

        /// <summary>
        /// One of the possible moves, or null when the board has none.
        /// </summary>
        public static BoardMoveData GetRandomMove(Board board)
        {
            List<BoardMoveData> moves = GetPossibleMoves(board);
            if (moves.Count == 0)
            {
                return null;
            }

            return moves[SingletonGameObject<RandomNumberManager>.Instance.Range(0, moves.Count, true)];
        }

        /// <summary>
        /// The move of a piece that has just been swapped toward side, if it matches there.
        /// </summary>
        private static BoardMoveData GetMove(Board board, BoardBaseObject mover, Side side)
        {
            MatchInfo match = GetMatches(board, mover);
            if (match == null)
            {
                return null;
            }

            BoardMoveData move = new BoardMoveData();
            move.Movers.Add(mover);
            move.MoveSides.Add(GravityUtils.ToGravity(side));
            move.CreatedBonus = match.CreatedBonus;
            foreach (BoardBaseObject piece in match.AllMatchedPieces)
            {
                if (piece != mover)
                {
                    move.Receivers.Add(piece);
                }

                move.BonusBroken |= BoardPieceUtilities.IsBonusPiece(piece.Info.Type);
                foreach (Side neighbourSide in _neighbourSides)
                {
                    BoardBaseObject neighbour = board.GetPiece(piece, neighbourSide);
                    if (neighbour != null && !match.AllMatchedPieces.Contains(neighbour) && !move.AffectedNeighbors.Contains(neighbour))
                    {
                        move.AffectedNeighbors.Add(neighbour);
                    }
                }
            }

            return move;
        }

        /// <summary>
        /// The pieces matching the origin in a line from it, toward back and then toward forward.
        /// </summary>
        private static List<BoardBaseObject> GetRun(Board board, BoardBaseObject origin, Side back, Side forward)
        {
            List<BoardBaseObject> run = new List<BoardBaseObject>();
            foreach (Side side in new[] { back, forward })
            {
                if (side == Side.Null)
                {
                    continue;
                }

                BoardBaseObject next = board.GetPiece(origin, side);
                while (CanMatch(board, next) && origin.IsMatched(next) && !run.Contains(next))
                {
                    run.Add(next);
                    next = board.GetPiece(next, side);
                }
            }

            return run;
        }

        private static BoardPieceType? GetBonusType(Board board, BoardBaseObject origin, MatchInfo match)
        {
            int horizontal = match.HorizontalMatches.Count + 1;
            int vertical = match.VerticalMatches.Count + 1;
            int longest = System.Math.Max(horizontal, vertical);
            if (longest >= 6)
            {
                return BoardPieceType.MatchSix;
            }
            if (longest == 5)
            {
                return BoardPieceType.MatchFive;
            }
            if (horizontal >= 3 && vertical >= 3)
            {
                bool endOfRow = !match.HorizontalMatches.Contains(board.GetPiece(origin, Side.Left)) || !match.HorizontalMatches.Contains(board.GetPiece(origin, Side.Right));
                bool endOfColumn = !match.VerticalMatches.Contains(board.GetPiece(origin, Side.Bottom)) || !match.VerticalMatches.Contains(board.GetPiece(origin, Side.Top));
                return endOfRow && endOfColumn ? BoardPieceType.MatchL : BoardPieceType.MatchT;
            }
            if (horizontal == 4)
            {
                return BoardPieceType.HMatchFour;
            }
            if (vertical == 4)
            {
                return BoardPieceType.VMatchFour;
            }
            return null;
        }

        private static bool CanMatch(Board board, BoardBaseObject piece)
        {
            return piece != null && !piece.IsDestroyed && piece.Info.IsMatchable
                && board.CurrentVisibleArea.InsideVisibleArea(piece.Info.Row, piece.Info.Column);
        }

        private static bool CanSwap(Board board, BoardBaseObject piece)
        {
            return piece != null && !piece.IsDestroyed && piece.Info.IsMovable && !piece.IsCaged
                && board.CurrentVisibleArea.InsideVisibleArea(piece.Info.Row, piece.Info.Column);
        }
    }
}
