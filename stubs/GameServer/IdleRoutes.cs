// Stand-in for the game's server: the idle mode routes (RequestManager.Idle through 001's
// PantheonNetworkRequestFactory), answered from the player's idle state kept in GameState.Progress
// and the idle config the state holds (GameState.IdleConfig): runners, chests and their prize boxes,
// the chest's base cost, the run's length and the tapped-coin cap.
using System;
using System.Collections.Generic;
using System.Linq;
using Pantheon.Common.Errors;
using Pantheon.Common.Modules.Idle;
using TorneVik.Common;

namespace GameServer
{
    /// <summary>
    /// What the idle routes read: the config the client loads (Runners, Chests) and what only the
    /// server knows. A runner's tokens are the inventory's count of its Commodity.
    /// </summary>
    public class IdleConfig
    {
        public List<IdleRunnerConfigDto> Runners { get; set; }
        public List<IdleChestConfigDto> Chests { get; set; }
        /// <summary>
        /// Prize box key to the commodities a chest of that box grants.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> PrizeBoxes { get; set; }
        /// <summary>
        /// A chest costs BaseChestCost times its CostMultiplier in coins (the client's
        /// GameVariables.IdleBaseChestCost holds the same value).
        /// </summary>
        public int BaseChestCost { get; set; }
        /// <summary>
        /// How long the runners run after a reset before the demon monkey stops them.
        /// </summary>
        public TimeSpan RunLength { get; set; }
        /// <summary>
        /// Tapped coins counted in one window (the client's GameVariables.IdleCoinTapCount).
        /// </summary>
        public int TapCap { get; set; }
        public TimeSpan TapWindow { get; set; }
        public int PlayerXpLevel { get; set; } = 1;

        public static IdleConfig Default()
        {
            return new IdleConfig
            {
                Runners = new List<IdleRunnerConfigDto>
                {
                    Runner("Runner1", 1, Level(1, 0, 2f), Level(2, 5, 3f), Level(3, 15, 4.5f), Level(4, 30, 6f)),
                    Runner("Runner2", 5, Level(1, 0, 3f), Level(2, 10, 4f), Level(3, 25, 6f)),
                    Runner("Runner3", 10, Level(1, 0, 4f), Level(2, 15, 6f), Level(3, 35, 8f))
                },
                Chests = new List<IdleChestConfigDto>
                {
                    new IdleChestConfigDto { Key = "IdleChest1", Order = 1, CostMultiplier = 1, Location = "Realm1", PrizeBox = "IdlePrize1", Visuals = "IdleChestWood" },
                    new IdleChestConfigDto { Key = "IdleChest2", Order = 2, CostMultiplier = 1.5, Location = "Realm1", PrizeBox = "IdlePrize2", Visuals = "IdleChestWood" },
                    new IdleChestConfigDto { Key = "IdleChest3", Order = 3, CostMultiplier = 2, Location = "Realm2", PrizeBox = "IdlePrize3", Visuals = "IdleChestGold" }
                },
                PrizeBoxes = new Dictionary<string, Dictionary<string, int>>
                {
                    ["IdlePrize1"] = new Dictionary<string, int> { ["RunnerTokens.Runner1"] = 5, ["Gem"] = 2 },
                    ["IdlePrize2"] = new Dictionary<string, int> { ["RunnerTokens.Runner1"] = 10, ["Gem"] = 3 },
                    ["IdlePrize3"] = new Dictionary<string, int> { ["RunnerTokens.Runner1"] = 15, ["Gem"] = 5, ["Life"] = 1 }
                },
                BaseChestCost = 10,
                RunLength = TimeSpan.FromHours(4),
                TapCap = 20,
                TapWindow = TimeSpan.FromMinutes(30)
            };
        }

        private static IdleRunnerConfigDto Runner(string key, int xpLevel, params IdleRunnerLevelConfig[] levels)
        {
            return new IdleRunnerConfigDto
            {
                Key = key,
                Name = key,
                Visuals = key,
                TokenVisuals = key + "Token",
                Commodity = "RunnerTokens." + key,
                XpLevelRequirement = xpLevel,
                Levels = levels.ToList()
            };
        }

        private static IdleRunnerLevelConfig Level(int number, int tokensRequired, float coinsPerMinute)
        {
            return new IdleRunnerLevelConfig { Number = number, TokensRequired = tokensRequired, CoinsPerMinute = coinsPerMinute };
        }
    }

    /// <summary>
    /// The player's idle state: runner levels, the coins run into the current chest (fractions
    /// kept), the chests collected and the tapped-coin window.
    /// </summary>
    public class IdlePlayer
    {
        public Dictionary<string, int> RunnerLevels { get; } = new Dictionary<string, int>();
        public DateTime LastCheckIn { get; set; }
        public DateTime DemonMonkeyTime { get; set; }
        public string LastChest { get; set; }
        public double Coins { get; set; }
        public int TappedCoins { get; set; }
        public DateTime TappedCoinTimeout { get; set; }
        public int FinalChestRepeatCount { get; set; }
    }

    public static class IdleRoutes
    {
        private const string ProgressKey = "idle";

        public static void Add(Server server)
        {
            server.Get("idle/config", r => new IdleConfigResponse { Runners = r.State.IdleConfig.Runners, Chests = r.State.IdleConfig.Chests });
            server.Get("idle/me", r => Status(r.State, CheckIn(r.State)));
            server.Post("idle/me/checkin", r => Status(r.State, CheckIn(r.State)));
            server.Post("idle/me/coins", ClaimCoinsTapped);
            server.Post("idle/me/collect", CollectChest);
            server.Post("idle/me/reset", ResetChest);
            server.Post("idle/me/randomCollect", ClaimRandomRewards);
            server.Post("idle/me/{runnerId}/level", ClaimRunnerLevel);
        }

        /// <summary>
        /// The player's idle state, begun with a run that starts now on the first idle call.
        /// </summary>
        public static IdlePlayer Player(GameState state)
        {
            object value;
            if (!state.Progress.TryGetValue(ProgressKey, out value))
            {
                var now = state.Now;
                value = new IdlePlayer { LastCheckIn = now, DemonMonkeyTime = now + state.IdleConfig.RunLength };
                state.Progress[ProgressKey] = value;
            }
            return (IdlePlayer)value;
        }

        /// <summary>
        /// Runs the owned runners from the last check-in to now (or to the demon monkey's time),
        /// their coins going into the current chest up to its cost.
        /// </summary>
        private static IdlePlayer CheckIn(GameState state)
        {
            var player = Player(state);
            var now = state.Now;
            var end = now < player.DemonMonkeyTime ? now : player.DemonMonkeyTime;
            if (end > player.LastCheckIn)
            {
                var perMinute = OwnedRunners(state).Sum(runner => LevelOf(runner, Level(player, runner.Key)).CoinsPerMinute);
                player.Coins = Math.Min(player.Coins + perMinute * (end - player.LastCheckIn).TotalMinutes, ChestCost(state, CurrentChest(state, player)));
            }
            player.LastCheckIn = now;
            return player;
        }

        private static object ClaimCoinsTapped(RouteRequest r)
        {
            var request = r.Read<IdleCoinRequest>() ?? new IdleCoinRequest();
            var player = CheckIn(r.State);
            var now = r.State.Now;
            if (now >= player.TappedCoinTimeout)
            {
                player.TappedCoins = 0;
                player.TappedCoinTimeout = now + r.State.IdleConfig.TapWindow;
            }
            // Taps beyond the window's cap are not counted.
            var counted = Math.Max(Math.Min(request.CoinsTapped, r.State.IdleConfig.TapCap - player.TappedCoins), 0);
            player.TappedCoins += counted;
            player.Coins = Math.Min(player.Coins + counted, ChestCost(r.State, CurrentChest(r.State, player)));
            return Status(r.State, player);
        }

        private static object CollectChest(RouteRequest r)
        {
            var player = CheckIn(r.State);
            var chest = CurrentChest(r.State, player);
            var cost = ChestCost(r.State, chest);
            if (player.Coins < cost)
            {
                return new Error((int)ErrorCode.InsufficientIdleCoins, "Not enough idle coins for the chest");
            }
            if (player.LastChest == chest.Key && chest.Order == r.State.IdleConfig.Chests.Max(c => c.Order))
            {
                player.FinalChestRepeatCount++;
            }
            player.Coins -= cost;
            player.LastChest = chest.Key;
            Dictionary<string, int> prizes;
            r.State.IdleConfig.PrizeBoxes.TryGetValue(chest.PrizeBox ?? "", out prizes);
            return Granted(r.State, player, prizes ?? new Dictionary<string, int>());
        }

        private static object ResetChest(RouteRequest r)
        {
            var player = CheckIn(r.State);
            if (r.State.Now < player.DemonMonkeyTime)
            {
                return new Error((int)ErrorCode.IdleResetNotAvailable, "The runners are still running");
            }
            player.DemonMonkeyTime = player.LastCheckIn + r.State.IdleConfig.RunLength;
            return Status(r.State, player);
        }

        private static object ClaimRandomRewards(RouteRequest r)
        {
            int lives, gems;
            int.TryParse(r["AddLives"], out lives);
            int.TryParse(r["AddHardCurrency"], out gems);
            return Granted(r.State, CheckIn(r.State), new Dictionary<string, int> { ["Life"] = Math.Max(lives, 0), ["Gem"] = Math.Max(gems, 0) });
        }

        private static object ClaimRunnerLevel(RouteRequest r)
        {
            var player = CheckIn(r.State);
            var runner = OwnedRunners(r.State).FirstOrDefault(owned => owned.Key == r["runnerId"]);
            if (runner == null)
            {
                return new Error((int)ErrorCode.RunnerNotFound, "No such runner", System.Net.HttpStatusCode.NotFound);
            }
            var level = Level(player, runner.Key);
            var next = runner.Levels.FirstOrDefault(config => config.Number == level + 1);
            if (next == null || Tokens(r.State, runner) < next.TokensRequired)
            {
                return new Error((int)ErrorCode.CannotLevelRunner, "The runner cannot level up");
            }
            player.RunnerLevels[runner.Key] = next.Number;
            return Status(r.State, player);
        }

        /// <summary>
        /// Adds the commodities to the inventory and answers the status with the transaction.
        /// </summary>
        private static IdleStatusAndTransactionResponse Granted(GameState state, IdlePlayer player, Dictionary<string, int> grants)
        {
            var adjustments = new InventoryAdjustmentDto
            {
                Adjustments = grants.Where(grant => grant.Value > 0).Select(grant => new LineItemAdjustmentDto { CommodityKey = grant.Key, Quantity = grant.Value }).ToList()
            };
            state.Adjust(adjustments, 1);
            return new IdleStatusAndTransactionResponse
            {
                IdleStatus = Status(state, player),
                Transaction = new InventoryTransactionResponse { Inventory = state.InventoryResponse(), Adjustments = adjustments }
            };
        }

        private static IdleUserStatusResponse Status(GameState state, IdlePlayer player)
        {
            return new IdleUserStatusResponse
            {
                Runners = OwnedRunners(state).Select(runner => new IdleUserRunner
                {
                    RunnerKey = runner.Key,
                    Level = Level(player, runner.Key),
                    TokensCollected = Tokens(state, runner)
                }).ToList(),
                LastCheckIn = player.LastCheckIn,
                DemonMonkeyTime = player.DemonMonkeyTime,
                LastChest = player.LastChest,
                CoinCount = (int)player.Coins,
                TappedCoins = player.TappedCoins,
                TappedCoinTimeout = player.TappedCoinTimeout,
                FinalChestRepeatCount = player.FinalChestRepeatCount
            };
        }

        /// <summary>
        /// The runners whose XP level the player has reached; one not yet levelled is at level 0.
        /// </summary>
        private static IEnumerable<IdleRunnerConfigDto> OwnedRunners(GameState state)
        {
            return state.IdleConfig.Runners.Where(runner => runner.XpLevelRequirement <= state.IdleConfig.PlayerXpLevel);
        }

        private static int Level(IdlePlayer player, string runnerKey)
        {
            int level;
            return player.RunnerLevels.TryGetValue(runnerKey, out level) ? level : 0;
        }

        private static IdleRunnerLevelConfig LevelOf(IdleRunnerConfigDto runner, int level)
        {
            return runner.Levels.Where(config => config.Number <= level).OrderBy(config => config.Number).LastOrDefault()
                ?? new IdleRunnerLevelConfig();
        }

        private static int Tokens(GameState state, IdleRunnerConfigDto runner)
        {
            int tokens;
            state.Inventory.TryGetValue(runner.Commodity, out tokens);
            return tokens;
        }

        /// <summary>
        /// The chest after the last one collected, the final chest repeating.
        /// </summary>
        private static IdleChestConfigDto CurrentChest(GameState state, IdlePlayer player)
        {
            var chests = state.IdleConfig.Chests.OrderBy(chest => chest.Order).ToList();
            var last = chests.FindIndex(chest => chest.Key == player.LastChest);
            return chests[Math.Min(last + 1, chests.Count - 1)];
        }

        private static int ChestCost(GameState state, IdleChestConfigDto chest)
        {
            return (int)Math.Round(state.IdleConfig.BaseChestCost * chest.CostMultiplier);
        }
    }
}
