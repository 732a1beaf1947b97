/*
 * Holds the single currency key "Gem" as a static string.
 */
namespace Pantheon.Common.Commodities
{
    public static class Currency 
    {
        public static string Gem = "Gem";
    }
}
