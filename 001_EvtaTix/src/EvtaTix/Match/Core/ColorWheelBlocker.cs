using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A wheel of five or six colours (its layer count); a match of a colour next to it lights
    /// that colour, and it breaks once every colour is lit. A bonus breaks it at once.
    /// </summary>
    public class ColorWheelBlocker : BoardBaseObject
    {
        /// <summary>
        /// The wheel's colours and whether each is lit.
        /// </summary>
        public Dictionary<BoardPieceColor, bool> EnabledColor { get; private set; }

        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            base.Init(board, info, placeholder);
            EnabledColor = new Dictionary<BoardPieceColor, bool>();
            foreach (BoardPieceColor color in BoardPieceUtilities.GetColorByOrder(Info.Layer == 5 ? 5 : 6))
            {
                EnabledColor[color] = false;
            }
        }

        public override void Matched(BoardPieceColor color)
        {
            if (!EnabledColor.ContainsKey(color))
            {
                return;
            }

            EnabledColor[color] = true;
            if (!EnabledColor.ContainsValue(false))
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
