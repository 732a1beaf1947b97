/*
 * Gifting settings: an optional cooldown and a map from gift key to its line item adjustments.
 */
using System;
using System.Collections.Generic;


namespace TorneVik.Common.Gifting
{
    public class GiftingConfig
    {
        public TimeSpan? Cooldown { get; set; }
        public Dictionary<string,List<LineItemAdjustmentDto>> Gifts { get; set; }
    }
}
