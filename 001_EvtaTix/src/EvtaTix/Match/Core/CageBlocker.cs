namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A cage over a cell: the piece in it cannot move until the cage is broken.
    /// </summary>
    public class CageBlocker : AboveBoardBaseObject
    {
        /// <summary>
        /// Cages the piece now in the cell (one that has just replaced the caged piece).
        /// </summary>
        public void CagePiece()
        {
            BoardBaseObject piece = GameBoard.GetPiece(Info.Row, Info.Column);
            if (piece != null)
            {
                piece.Cage();
            }
        }
    }
}
