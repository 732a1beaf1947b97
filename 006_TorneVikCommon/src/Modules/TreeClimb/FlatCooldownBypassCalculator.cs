/*
 * Cooldown bypass pricing that ignores the time left and charges the base cost.
 */
using System;

namespace TorneVik.Common.Modules.TreeClimb
{
    public class FlatCooldownBypassCalculator : ICooldownBypassCalculator
    {
        /// <summary>
        /// Returns baseCost unchanged, so 10 seconds and 10 hours left cost the same amount.
        /// </summary>
        public int CalculateCost(TimeSpan timeRemaining, int baseCost)
        {
            return baseCost;
        }
    }
}
