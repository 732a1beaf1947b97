namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A behind-board piece that trades the piece over it with the piece over another swapper of
    /// its colour each time the board settles. It is never cleared.
    /// </summary>
    public class Swapper : BehindBoardBaseObject
    {
        public bool CanBeSwapped()
        {
            BoardBaseObject piece = GameBoard.GetPiece(Info.Row, Info.Column);
            return piece != null && !piece.IsDestroyed && !piece.IsCaged && piece.Info.IsMovable;
        }

        /// <summary>
        /// The number of swaps made: 1, or 0 when either piece cannot move.
        /// </summary>
        public int SwapWith(Swapper other)
        {
            BoardBaseObject pieceA = GameBoard.GetPiece(Info.Row, Info.Column);
            BoardBaseObject pieceB = GameBoard.GetPiece(other.Info.Row, other.Info.Column);
            if (!CanBeSwapped() || !other.CanBeSwapped() || !GameBoard.Swap(pieceA, pieceB))
            {
                return 0;
            }

            Slot slotA = GameBoard.GetSlot(Info.Row, Info.Column);
            Slot slotB = GameBoard.GetSlot(other.Info.Row, other.Info.Column);
            SingletonGameObject<VFXManager>.Instance.SwapperEffect(pieceA, pieceB, slotB.CachedTransform, slotA.CachedTransform, Info.Color);
            return 1;
        }

        public override void Matched(float visualDelay = 0f)
        {
        }
    }
}
