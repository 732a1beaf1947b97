/*
 * Holds the single energy-cap commodity key "LifeCapIncrease" as a static string.
 */
namespace Pantheon.Common.Commodities
{
    public static class EnergyCap {
		public static string LifeCapIncrease = "LifeCapIncrease";
	}
}
