/*
 * Cooldown bypass pricing that charges the base cost per remaining minute, rounded up.
 */
using System;

namespace TorneVik.Common.Modules.TreeClimb
{
    public class LinearCooldownBypassCalculator : ICooldownBypassCalculator
    {
        public int CalculateCost(TimeSpan timeRemaining, int baseCost)
        {
            // Fractional minutes count: 2.5 minutes at baseCost 3 gives 7.5, rounded up to 8. Zero
            // time left costs 0. A negative span gives zero or a negative cost, for example -0.5
            // min × 3 = -1.5, which rounds up to -1.
            return (int)Math.Ceiling(timeRemaining.TotalMinutes * baseCost);
        }
    }
}
