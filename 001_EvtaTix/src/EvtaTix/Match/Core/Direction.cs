/*
 * Move directions: 1 to 4 are the single directions, 5 to 12 are two-part combinations, and Null
 * is zero.
 */
namespace EvtaTix.Match.Core
{
    public enum Direction
    {
        Null = 0000,

        // Single direction
        Left = 0001,
        Right= 0002,
        Up   = 0003,
        Down = 0004,

        // Combo direction
        LeftDown = 0005,
        LeftUp   = 0006,
        RightDown= 0007,
        RightUp  = 0008,
        UpLeft   = 0009,
        UpRight  = 0010,
        DownLeft = 0011,
        DownRight= 0012
    }
}
