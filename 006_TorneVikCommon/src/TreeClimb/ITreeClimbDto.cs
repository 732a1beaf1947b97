/*
 * Read-write contract for one tree climb's state: its schedule dates, entry cost, score and loss
 * counters, completion flag and reward lists. StartDate and EndDate always hold a value, while the
 * nullable dates may be absent.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common.Modules.TreeClimb;

namespace TorneVik.Common.TreeClimb
{
    public interface ITreeClimbDto
    {
        string Key { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        /// <summary>
        /// Null means that no such date applies to this climb.
        /// </summary>
        DateTime? WarningDate { get; set; }
        DateTime? GracePeriodEndDate { get; set; }
        DateTime? NextEntryDate { get; set; }
        LineItemAdjustmentDto EntryCost { get; set; }
        int CurrentScore { get; set; }
        int WinStreak { get; set; }
        int AcknowledgedScore { get; set; }
        int Goal { get; set; }
        int LossThreshold { get; set; }
        /// <summary>
        /// This uses LossConsequenceType, whose zero value is Unknown.
        /// </summary>
        LossConsequenceType LossConsequence { get; set; }
        int Losses { get; set; }
        List<LineItemAdjustmentDto> CompletionRewards { get; set; }
        bool Complete { get; set; }
        List<TreeClimbFixedRewardDto> FixedRewards { get; set; }
        List<TreeClimbTimedRewardDto> TimedRewards { get; set; }
        string Name { get; set; }
    }
}
