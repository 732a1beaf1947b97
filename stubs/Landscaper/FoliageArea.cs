// Stand-in for Landscaper's FoliageArea (a terrain foliage tool of the editor): the area that the game's copy of
// Landscaper's foliage biome and generation data reads, with the one setting they read.
using UnityEngine;

namespace Landscaper
{
    /// <summary>A region of terrain that foliage is generated in; DensityScale scales its species' densities.</summary>
    public class FoliageArea : MonoBehaviour
    {
        public float DensityScale = 1f;
    }
}
