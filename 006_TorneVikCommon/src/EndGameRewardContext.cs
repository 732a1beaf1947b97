/*
 * Works out a player's end-of-game rewards and keeps them as protobuf-serialized fields.
 * `PopulateEndGameReward` enables the reward and turns the score into a commodity amount in
 * `EndGameReward`. It then stores the scratchers and sums any score-threshold rewards into
 * `PvPAdditionalRewards`. `SetScratchersInfo` is the other path: it zeroes every reward setting
 * and keeps only the scratchers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorneVik.Common
{
    [ProtoContract]
    public class EndGameRewardContext
    {
        /// <summary>
        /// Sums quantities per commodity key over every threshold whose key is at or below the
        /// score. Output order follows dictionary enumeration. For example, {100: A×1, 200: A×2 and
        /// B×1} with score 250 gives A=3 and B=1. A null map returns null. No threshold reached
        /// gives an empty list.
        /// </summary>
        private InventoryAdjustmentDto CalculateThresholdRewards(Dictionary<int, InventoryAdjustmentDto> thresholdRewards, int score)
        {
            if (thresholdRewards == null)
            {
                return null;
            }

            Dictionary<string, int> rewardDict = new Dictionary<string, int>();

            foreach (KeyValuePair<int, InventoryAdjustmentDto> threshold in thresholdRewards)
            {
                if (score >= threshold.Key)
                {
                    // Null `Adjustments` are skipped by the null-conditional call.
                    threshold.Value.Adjustments?.ForEach(adj => 
                    {
                        if (!rewardDict.ContainsKey(adj.CommodityKey))
                        {
                            rewardDict.Add(adj.CommodityKey, adj.Quantity);
                        }
                        else
                        {
                            rewardDict[adj.CommodityKey] += adj.Quantity;
                        }
                    });
                }
            }
            return new InventoryAdjustmentDto()
            {
                Adjustments = rewardDict.Select(r => new LineItemAdjustmentDto() { CommodityKey = r.Key, Quantity = r.Value } ).ToList()
            };
        }

        /// <summary>
        /// These defaults are used whenever the serialized data does not carry a field.
        /// </summary>
        public EndGameRewardContext()
        {
            Threshold = 50;
            Multiplier = 1;
            WinningBonus = 0;
            RewardAmount = 10;
            EndGameReward = 0;
            MinScoreRewardThreshold = 0;
            CommodityKey = "DiamondDice";
            EndGameRewardEnabled = false;
        }

        [ProtoMember(1)]
        public int Threshold { get; set; }

        [ProtoMember(2)]
        public int WinningBonus { get; set; }

        [ProtoMember(3)]
        public int Multiplier { get; set; }

        [ProtoMember(4)]
        public string CommodityKey { get; set; }

        [ProtoMember(5)]
        public int RewardAmount { get; set; }

        [ProtoMember(6)]
        public int EndGameReward { get; set; }

        [ProtoMember(7)]
        public InventoryAdjustmentDto Scratchers { get; set; }
        /// <summary>
        /// True if we handed out end game dice
        /// </summary>
        [ProtoMember(8)]
        public bool EndGameRewardEnabled { get; set; }

        /// <summary>
        /// PvP games can have thresholds for rewards if you pass a certain score
        /// </summary>
        [ProtoMember(10)]
        public InventoryAdjustmentDto PvPAdditionalRewards { get; set; }

        [ProtoMember(11)]
        public int MinScoreRewardThreshold { get; set; }

        [ProtoMember(12)]
        public int? MaxScoreRewardThreshold { get; set; }

        /// <summary>
        /// Pays `RewardAmount` × `Multiplier` per whole `Threshold` step of points, clamped at
        /// zero, plus `WinningBonus` when the player won. `Threshold` must be nonzero, or the
        /// integer divisions throw. With the defaults and no bounds, 175 points gives 175/50 = 3
        /// steps, so 30.
        /// </summary>
        public void PopulateEndGameReward(int points, bool playerWon, InventoryAdjustmentDto scratchers, Dictionary<int, InventoryAdjustmentDto> thresholdRewards)
        {
            EndGameRewardEnabled = true;
            if (points < MinScoreRewardThreshold)
            {
                EndGameReward = 0;
            }
            else
            {
                int thresholdBonus = 0;
                // Removes the steps earned above the cap. For example, with a cap of 150 and 175
                // points, 25/50 = 0 steps are removed.
                if (MaxScoreRewardThreshold.HasValue && points > MaxScoreRewardThreshold)
                {
                    thresholdBonus -= (points - MaxScoreRewardThreshold.Value) / Threshold;
                }
                if (MinScoreRewardThreshold <= Threshold)
                {
                    thresholdBonus += points / Threshold;
                }
                else
                {
                    // Skips the steps fully below the minimum. For example, minimum 120 and 175
                    // points gives (119/50) = 2 skipped, so 3 − 2 = 1 step.
                    int MinThresholdBonus = (MinScoreRewardThreshold - 1) / Threshold;
                    thresholdBonus += points / Threshold - MinThresholdBonus;
                }

                thresholdBonus = Math.Max(thresholdBonus, 0);
                EndGameReward = thresholdBonus * RewardAmount * Multiplier + (playerWon ? WinningBonus : 0);
            }

            Scratchers = scratchers;
            PvPAdditionalRewards = CalculateThresholdRewards(thresholdRewards, points);
        }

        /// <summary>
        /// Disables the end-game reward and clears its settings, so only the scratchers remain
        /// meaningful.
        /// </summary>
        public void SetScratchersInfo(InventoryAdjustmentDto scratchers)
        {
            EndGameRewardEnabled = false;
            Threshold = 0;
            Multiplier = 0;
            WinningBonus = 0;
            RewardAmount = 0;
            EndGameReward = 0;
            Scratchers = scratchers;
        }
    }
}
