using System.Collections.Generic;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A bonus piece left by a big match. When matched it sets off its effect: a HMatchFour clears
    /// its row, a VMatchFour its column, a MatchL or MatchT the cells around it, a MatchFive every
    /// piece of its colour and a MatchSix those of its colour and of one more colour on the board.
    /// </summary>
    public class BonusPiece : BoardBaseObject
    {
        /// <summary>
        /// How far a MatchL or MatchT reaches, as Board.GetAoE counts it.
        /// </summary>
        private const int ExplosionRadius = 3;

        private bool _isSetOff;

        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            _isSetOff = false;
            base.Init(board, info, placeholder);
        }

        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            if (IsDestroyed || _isSetOff || GameBoard == null)
            {
                return;
            }
            _isSetOff = true;

            List<BoardBaseObject> affectedPieces = new List<BoardBaseObject>();
            List<Slot> affectedSlots = new List<Slot>();
            // A combo piece has run its own effect before it gets here.
            if (BoardPieceUtilities.IsBonusPiece(Info.Type))
            {
                GetAffected(Info, GameBoard, affectedPieces, affectedSlots);
                float duration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed);
                LockSlots(affectedSlots, visualDelay + duration);
            }

            string spriteId;
            string objectiveName = GetObjectivePieceName(out spriteId);
            if (objectiveName != null)
            {
                Events.Instance.Raise(new CollectEvent(objectiveName, transform.position, Info.Type, visualDelay, spriteId, Info.Color));
            }

            base.Matched(isAdjacentMatch, visualDelay);

            foreach (BoardBaseObject piece in affectedPieces)
            {
                if (piece != this && !piece.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(piece.Info.Type))
                {
                    // Pieces further away go later, as the blast reaches them.
                    float delay = (piece.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    piece.Matched(false, visualDelay + delay);
                }
            }
        }

        /// <summary>
        /// The pieces and slots that a piece described by info would hit where it stands.
        /// </summary>
        public static void GetAffected(BoardPieceInfo info, Board board, List<BoardBaseObject> pieces, List<Slot> slots)
        {
            switch (info.Type)
            {
                case BoardPieceType.HMatchFour:
                    board.GetEntireRow(info.Row, info.Column, pieces, slots);
                    break;
                case BoardPieceType.VMatchFour:
                    board.GetEntireColumn(info.Row, info.Column, pieces, slots);
                    break;
                case BoardPieceType.MatchL:
                case BoardPieceType.MatchT:
                    board.GetAoE(info.Row, info.Column, ExplosionRadius, pieces, slots);
                    break;
                case BoardPieceType.MatchFive:
                case BoardPieceType.MatchSix:
                    AddColor(board, info.Color, pieces, slots);
                    if (info.Type == BoardPieceType.MatchSix)
                    {
                        BoardPieceColor second = board.FindRandomVisibleColor();
                        if (second != info.Color)
                        {
                            AddColor(board, second, pieces, slots);
                        }
                    }
                    break;
                default:
                    board.GetAoE(info.Row, info.Column, 1, pieces, slots);
                    break;
            }
        }

        private static void AddColor(Board board, BoardPieceColor color, List<BoardBaseObject> pieces, List<Slot> slots)
        {
            foreach (BoardBaseObject piece in board.FindAllVisiblePieces(color))
            {
                if (!pieces.Contains(piece) && BoardPieceUtilities.IsAffectByColorBreaker(piece.Info.Type))
                {
                    pieces.Add(piece);
                    slots.Add(board.GetSlot(piece.Info.Row, piece.Info.Column));
                }
            }
        }

        /// <summary>
        /// Locks the slots the effect runs over, so nothing falls into them before it ends.
        /// </summary>
        protected void LockSlots(List<Slot> slots, float duration)
        {
            foreach (Slot slot in slots)
            {
                if (slot != null)
                {
                    slot.LockSlot(duration);
                }
            }
        }

        /// <summary>
        /// The objective name and sprite a bonus piece counts as when it goes off; null when it
        /// counts as none.
        /// </summary>
        protected virtual string GetObjectivePieceName(out string spriteId)
        {
            spriteId = null;
            return null;
        }
    }
}
