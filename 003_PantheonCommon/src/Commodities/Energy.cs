/*
 * Holds the single energy commodity key "Life" as a static string.
 */
namespace Pantheon.Common.Commodities {
    public static class Energy {
        public static string Life = "Life";
    }
}
