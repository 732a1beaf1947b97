namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A movable blocker of two colours; a match of each colour next to it takes that colour off,
    /// and it breaks when both are gone. A bonus breaks it at once.
    /// </summary>
    public class DualColorMovableBlocker : BoardBaseObject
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

            if (Info.Color == BoardPieceColor.NoColor && Info.SecondaryColor == BoardPieceColor.NoColor)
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

            SingletonGameObject<VFXManager>.Instance.InitDualColorBreakingBurst(transform.position, visualDelay);
            RaiseCollectionEvent(visualDelay);
            base.Matched(isAdjacentMatch, visualDelay);
        }
    }
}
