/*
 * Creates and destroys components for a module, passing a context string, and passes a kill flag
 * to Destroy.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public interface ICGResourceLoader
    {
        Component Create(CGModule module, string context);
        void Destroy(CGModule module, Component obj, string context, bool kill);
    }
}
