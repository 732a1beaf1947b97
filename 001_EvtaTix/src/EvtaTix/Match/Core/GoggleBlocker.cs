namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A two-cell blocker that only a match of its enabled colour next to it (or a bonus) breaks.
    /// </summary>
    public class GoggleBlocker : BoardBaseObject
    {
        public BoardPieceColor EnabledColor
        {
            get { return Info.Color; }
        }

        public override void Matched(BoardPieceColor color)
        {
            if (color == EnabledColor || EnabledColor == BoardPieceColor.NoColor)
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
