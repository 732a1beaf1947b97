/*
 * Store front context names as const strings. Callers compile the values in, so changing one
 * requires rebuilding those callers.
 */
namespace Pantheon.Common.Modules.Economy
{
    public static class PantheonStoreFrontContexts
    {
        public const string PreLevelBoosters = "PreLevelBoosters";
        public const string InLevelBoosters = "InLevelBoosters";
        public const string Main = "Main";
        public const string Lives = "Lives";
    }
}
