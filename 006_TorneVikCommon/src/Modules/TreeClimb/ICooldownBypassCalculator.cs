/*
 * Computes the price to skip a cooldown from its remaining time and base cost.
 */
namespace TorneVik.Common.Modules.TreeClimb
{
    public interface ICooldownBypassCalculator
    {
        int CalculateCost(System.TimeSpan timeRemaining, int baseCost);
    }
}
