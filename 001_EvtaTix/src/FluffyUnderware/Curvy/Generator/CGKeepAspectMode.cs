/*
 * Aspect option: off, or scaling along U or along V.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGKeepAspectMode
    {
        Off,
        ScaleU,
        ScaleV
    }
}
