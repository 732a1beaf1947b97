namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A two-cell blocker holding up to three coloured balloons; a match of a balloon's colour
    /// next to it pops that balloon, and it breaks when all are popped. A bonus breaks it at once.
    /// </summary>
    public class BalloonBlocker : BoardBaseObject
    {
        public override void Matched(BoardPieceColor color)
        {
            if (color == Info.Color)
            {
                Info.Color = BoardPieceColor.NoColor;
            }
            else if (color == Info.SecondaryColor)
            {
                Info.SecondaryColor = BoardPieceColor.NoColor;
            }
            else if (color == Info.ThirdColor)
            {
                Info.ThirdColor = BoardPieceColor.NoColor;
            }

            if (!BoardPieceUtilities.IsRegularColor(Info.Color) && !BoardPieceUtilities.IsRegularColor(Info.SecondaryColor)
                && !BoardPieceUtilities.IsRegularColor(Info.ThirdColor))
            {
                Matched(true, 0f);
            }
        }

        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            if (IsDestroyed || GameBoard == null)
            {
                return;
            }

            RaiseCollectionEvent(visualDelay);
            base.Matched(isAdjacentMatch, visualDelay);
        }
    }
}
