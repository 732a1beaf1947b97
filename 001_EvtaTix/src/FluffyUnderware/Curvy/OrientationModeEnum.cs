/*
 * Orientation mode: none, by orientation, or along the tangent.
 */
namespace FluffyUnderware.Curvy
{
    public enum OrientationModeEnum
    {
        None,
        Orientation,
        Tangent
    }

}
