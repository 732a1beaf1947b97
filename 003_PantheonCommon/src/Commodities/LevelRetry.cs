/*
 * Holds the single level-retry commodity key "FreeLevelRetry" as a static string.
 */
namespace Pantheon.Common.Commodities
{
    public static class LevelRetry {
		public static string FreeLevelRetry = "FreeLevelRetry";
	}
}
