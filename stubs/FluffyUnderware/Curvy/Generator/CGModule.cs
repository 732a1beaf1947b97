// Stand-in for the Curvy Generator types that the game's generator interfaces name
// (FluffyUnderware.Curvy.Generator): modules, their slots, the data they pass and request parameters.
// No generator graph runs in this build.
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public class CGModule : MonoBehaviour
    {
    }

    public class CGModuleInputSlot
    {
    }

    public class CGModuleOutputSlot
    {
    }

    public class CGData
    {
    }

    public class CGDataRequestParameter
    {
    }
}
