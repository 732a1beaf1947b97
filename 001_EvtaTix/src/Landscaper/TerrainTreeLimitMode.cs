/*
 * What to do at the tree limit: ignore it, limit, or replace.
 */
namespace Landscaper
{
    public enum TerrainTreeLimitMode
    {
        Ignore,
        Limit,
        Replace
    }
}
