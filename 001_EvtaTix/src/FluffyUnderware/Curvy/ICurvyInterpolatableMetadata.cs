/*
 * Metadata that exposes its value and interpolates toward other metadata by f.
 */
using UnityEngine;


namespace FluffyUnderware.Curvy
{
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }
        object InterpolateObject(ICurvyMetadata b, float f);
    }
}
