/*
 * String keys for commodity categories, held in static fields so callers read them without
 * creating an instance.
 */
namespace Pantheon.Common.Commodities
{
    public class Category
    {
        public Category() { }
        public static string Boosters = "Boosters";
        public static string PreLevelBoosters = "PreLevelBoosters";
        public static string LevelRetry = "LevelRetry";
        public static string RunnerTokens = "RunnerTokens";
    }
}
