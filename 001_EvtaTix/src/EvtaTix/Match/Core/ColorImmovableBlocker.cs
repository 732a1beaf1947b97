namespace EvtaTix.Match.Core
{
    /// <summary>
    /// An immovable coloured blocker, broken by a match of its colour next to it or by a bonus.
    /// </summary>
    public class ColorImmovableBlocker : BoardBaseObject
    {
        public override void Matched(BoardPieceColor color)
        {
            if (color == Info.Color)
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

            SingletonGameObject<VFXManager>.Instance.InitColorImmovableEffect(transform.position, Info.Color, visualDelay);
            RaiseCollectionEvent(visualDelay);
            base.Matched(isAdjacentMatch, visualDelay);
        }
    }
}
