/*
 * Holds the terrain tree cap, 65535, as a compile-time constant.
 */
namespace Landscaper
{
    public static class LandscaperConstants
    {
        public const int TerrainTreeCap = 65535;
    }
}
