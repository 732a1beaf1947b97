namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The bonus piece a match leaves behind: its type, colour and cell.
    /// </summary>
    public class BonusInfo
    {
        public BonusInfo(int row, int column, BoardPieceType bonusType, BoardPieceColor bonusColor)
        {
            Row = row;
            Column = column;
            BonusType = bonusType;
            BonusColor = bonusColor;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public BoardPieceType BonusType { get; private set; }
        public BoardPieceColor BonusColor { get; private set; }
    }
}
