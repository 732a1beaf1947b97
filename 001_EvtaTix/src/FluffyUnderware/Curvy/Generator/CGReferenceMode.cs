/*
 * Chooses whether the reference is the source or the object itself.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGReferenceMode
    {
        Source,
        Self
    }
}
