/*
 * Selects one texture coordinate axis, U or V.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGUVEnum
    {
        U,
        V
    }
}
