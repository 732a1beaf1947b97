/*
 * Axis choices for orientation: up, down, forward, backward, left or right.
 */
namespace FluffyUnderware.Curvy
{
    public enum OrientationAxisEnum
    {
        Up,
        Down,
        Forward,
        Backward,
        Left,
        Right
    }

}
