/*
 * Piece colors, with RandomColor as the zero default ahead of the concrete colors.
 */
namespace EvtaTix.Match.Core
{
    public enum BoardPieceColor
    {
        RandomColor,
        Blue,
        Red,
        Yellow,
        Orange,
        Green,
        Purple,
        Rainbow,
        NoColor
    }
}
