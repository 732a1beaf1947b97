/*
 * Resource collection exposing its count and its items as a Component array.
 */
using UnityEngine;


namespace FluffyUnderware.Curvy.Generator
{
    public interface ICGResourceCollection
    {
        int Count { get;  }

        Component[] ItemsArray { get; }
    }
}
