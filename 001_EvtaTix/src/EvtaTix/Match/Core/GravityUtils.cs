/*
 * Turns sides and gravities into one-cell row and column steps, with Gravity converted to Side
 * first so both share the same offset tables. ToGravity keeps only Top, Left and Right and sends
 * every other side to Down. Because of this, a Side to Gravity and back round trip is exact only
 * for the four straight sides, and a diagonal such as TopLeft comes back as Bottom.
 */
namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Grid steps of sides and gravities. Rows grow upward and columns to the right, so Down is
    /// one row less and Left one column less.
    /// </summary>
    public static class GravityUtils
    {
        /// <summary>
        /// Diagonals step on both axes, so TopRight gives a row offset of +1 here and a column
        /// offset of +1 in OffsetCol.
        /// </summary>
        public static int OffsetRow(Side side)
        {
            switch (side)
            {
                case Side.Top:
                case Side.TopLeft:
                case Side.TopRight:
                    return 1;
                case Side.Bottom:
                case Side.BottomLeft:
                case Side.BottomRight:
                    return -1;
                // Left, Right and any unlisted side, such as Null, keep the row unchanged.
                default:
                    return 0;
            }
        }

        public static int OffsetCol(Side side)
        {
            switch (side)
            {
                case Side.Right:
                case Side.TopRight:
                case Side.BottomRight:
                    return 1;
                case Side.Left:
                case Side.TopLeft:
                case Side.BottomLeft:
                    return -1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Because ToSide sends every gravity other than Up, Left and Right to Bottom, such
        /// gravities step like Down: row -1, column 0.
        /// </summary>
        public static int OffsetRow(Gravity gravity)
        {
            return OffsetRow(ToSide(gravity));
        }

        public static int OffsetCol(Gravity gravity)
        {
            return OffsetCol(ToSide(gravity));
        }

        public static Side ToSide(Gravity gravity)
        {
            switch (gravity)
            {
                case Gravity.Up:
                    return Side.Top;
                case Gravity.Left:
                    return Side.Left;
                case Gravity.Right:
                    return Side.Right;
                // Catches Down and any other value.
                default:
                    return Side.Bottom;
            }
        }

        public static Gravity ToGravity(Side side)
        {
            switch (side)
            {
                case Side.Top:
                    return Gravity.Up;
                case Side.Left:
                    return Gravity.Left;
                case Side.Right:
                    return Gravity.Right;
                // Bottom, all four diagonals and any unlisted side end here.
                default:
                    return Gravity.Down;
            }
        }

        /// <summary>
        /// Works through the Side form, so Up becomes Top, then Bottom, then Down, and Left comes
        /// back as Right.
        /// </summary>
        public static Gravity OppositeSide(Gravity gravity)
        {
            return ToGravity(OppositeSide(ToSide(gravity)));
        }

        public static Side OppositeSide(Side side)
        {
            switch (side)
            {
                case Side.Top: return Side.Bottom;
                case Side.Bottom: return Side.Top;
                case Side.Left: return Side.Right;
                case Side.Right: return Side.Left;
                case Side.TopLeft: return Side.BottomRight;
                case Side.BottomRight: return Side.TopLeft;
                case Side.TopRight: return Side.BottomLeft;
                case Side.BottomLeft: return Side.TopRight;
                // Sides without an opposite, such as Null, are returned unchanged.
                default: return side;
            }
        }
    }
}
