/*
 * Describes a boss challenge reward as an array of commodity key and quantity pairs given per
 * turn.
 */
namespace TorneVik.Common.BossChallenge
{
    public class BossChallengeBuffReward
    {
        public class BossChallengeReward
        {
            public string CommodityKey { get; set; }
            public int Quantity { get; set; }
        }

        public BossChallengeReward[] RewardsPerTurn { get; set; }
    }
}
