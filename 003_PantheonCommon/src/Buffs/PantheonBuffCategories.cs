/*
 * Defines the buff category key "UnlimitedLives" as a read-only static string.
 */
using TorneVik.Common;

namespace Pantheon.Common.Buffs
{
    public static class PantheonBuffCategories
    {
        public static readonly string UnlimitedLives = "UnlimitedLives";
    }
}
