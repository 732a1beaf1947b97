/*
 * Typed form of the interpolatable metadata that returns a U instead of an object.
 */
namespace FluffyUnderware.Curvy
{
    public interface ICurvyInterpolatableMetadata<U> : ICurvyMetadata, ICurvyInterpolatableMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }
}
