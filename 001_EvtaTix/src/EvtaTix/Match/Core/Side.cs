/*
 * Sides and corners as numbered values, with Null as zero and Random as a separate choice.
 */
namespace EvtaTix.Match.Core
{
    public enum Side
    {
        Null        = 0,
        Top         = 1,
        Bottom      = 2,
        Right       = 3,
        Left        = 4,
        TopRight    = 5,
        TopLeft     = 6,
        BottomRight = 7,
        BottomLeft  = 8,
        Random      = 9
    }
}
