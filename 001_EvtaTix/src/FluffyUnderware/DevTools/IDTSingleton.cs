/*
 * Singleton contract whose instance merges in a second, newly loaded instance.
 */
using UnityEngine;


namespace FluffyUnderware.DevTools
{
    public interface IDTSingleton
    {
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }
}
