/*
 * How foliage is placed: as terrain trees or as game objects.
 */
namespace Landscaper
{
    public enum FoliagePlacementMethod
    {
        TerrainTree,
        GameObject
    }
}
