// Stand-in for the game's server: the economy's routes. The transaction server's (under game/) lives
// that come back one every refill interval, the lives refill and the life lifter bought with hard
// currency, the daily spin (one free spin a day, then the paid ones) with a prize drawn from the
// prize table, the incentivised ad reports; and the TorneVik XP manifest (xp/manifest). The economy's bundles
// include those of the game's own economy files (001_EvtaTix/Data/Economy: the level rewards, the booster packs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using TorneVik.Common;
using TorneVik.Common.Progression;

namespace GameServer
{
    public static class EconomyRoutes
    {
        private const string DailySpinKey = "economy.dailySpin";
        private const string HardCurrency = "HARD_CURRENCY";

        /// <summary>
        /// The time one life takes to come back, as the game's own reminder counts it.
        /// </summary>
        public static readonly TimeSpan LifeRefillInterval = TimeSpan.FromMinutes(30);

        /// <summary>
        /// The bundles the economy sells by group, as the transaction server lists them: the daily
        /// spins, the lives refill and the life lifter, with their hard currency costs; the groups
        /// of the game's economy files join them as the server starts.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, Bundle>> Bundles = new Dictionary<string, Dictionary<string, Bundle>>
        {
            ["dailySpin"] = new Dictionary<string, Bundle>
            {
                ["FREE_SPIN"] = new Bundle(),
                ["PAID_SPIN_1"] = new Bundle { cost = new Dictionary<string, int> { { HardCurrency, 5 } } },
                ["PAID_SPIN_2"] = new Bundle { cost = new Dictionary<string, int> { { HardCurrency, 10 } } },
                ["PAID_SPIN_3"] = new Bundle { cost = new Dictionary<string, int> { { HardCurrency, 20 } } },
            },
            ["lives"] = new Dictionary<string, Bundle>
            {
                ["REFILL_LIVES"] = new Bundle { cost = new Dictionary<string, int> { { HardCurrency, 10 } } },
                ["LIFE_LIFTER"] = new Bundle { cost = new Dictionary<string, int> { { HardCurrency, 2 } } },
            },
        };

        /// <summary>
        /// What a spin can win, each as likely as the others.
        /// </summary>
        public static readonly List<Bundle> SpinPrizes = new List<Bundle>
        {
            new Bundle { reward = new Dictionary<string, int> { { "SOFT_CURRENCY", 100 } } },
            new Bundle { reward = new Dictionary<string, int> { { "SOFT_CURRENCY", 250 } } },
            new Bundle { reward = new Dictionary<string, int> { { HardCurrency, 5 } } },
            new Bundle { otherReward = new Dictionary<string, int> { { "UNLIMITED_LIVES", (int)TimeSpan.FromMinutes(30).TotalMilliseconds } } },
        };

        /// <summary>
        /// The XP levels: the XP a level needs in all, and what reaching it grants (every level grants
        /// something: the wire leaves an empty list out, and the client reads each level's list).
        /// </summary>
        public static readonly ProgressionManifestDto XPManifest = new ProgressionManifestDto
        {
            Version = "1",
            Levels = new Dictionary<int, ProgressionLevelDto>
            {
                [1] = XPLevel(1, 0, ("Gem", 5)),
                [2] = XPLevel(2, 100, ("Gem", 10)),
                [3] = XPLevel(3, 250, ("Gem", 20), ("Life", 1)),
                [4] = XPLevel(4, 500, ("Gem", 30)),
            }
        };

        public class Bundle
        {
            public long checksum { get; set; }
            public Dictionary<string, int> cost { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, int> reward { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, int> otherReward { get; set; } = new Dictionary<string, int>();
        }

        /// <summary>
        /// The rewarded videos a player may watch a day for each reward; none is ever shown here.
        /// </summary>
        public const int AdsADay = 5;

        private static readonly Random Random = new Random();

        public static void Add(Server server)
        {
            foreach (var group in EconomyFileBundles())
            {
                Bundles[group.Key] = group.Value;
            }
            server.Get("xp/manifest", r => XPManifest);

            // Lives: a level's start takes one (kept under the start's life key, which a win gives back), the refill and the life lifter are bought
            server.Post("game/player/level/start", r => ChangeLives(r, lives =>
            {
                LevelRoutes.Starts(r.State).Add(ReadItem1(r));
                lives["CurrentNumLives"] = Math.Max(Int(lives, "CurrentNumLives") - 1, 0);
            }), needsUser: false);
            server.Put("game/player/lives/refill", r => Buy(r, "REFILL_LIVES", lives => lives["CurrentNumLives"] = Int(lives, "MaxNumLives")), needsUser: false);
            server.Post("game/player/lives/purchaseLifeLifter", r => Buy(r, "LIFE_LIFTER", lives => lives["LifeLifterLives"] = Int(lives, "LifeLifterLives") + 1), needsUser: false);

            // Daily spin
            server.Get("game/player/dailySpin/status", r => TransactionRoutes.Json(SpinStatus(r.State)), needsUser: false);
            server.Post("game/player/dailySpin", Spin, needsUser: false);

            // Incentivised ads: the server notes the view it is told of; no ad network fills here
            server.Post("game/ad/init", r => TransactionRoutes.Json(new Dictionary<string, object>()), needsUser: false);
            server.Get("game/ad/caps", r => TransactionRoutes.Json(new
            {
                currencyTypeStatuses = new[] { "INCENTIVIZED_HARD_CURRENCY", "INCENTIVIZED_LIVES" }
                    .ToDictionary(type => type, type => new { dailyLimit = AdsADay, currentDailyCount = 0 }),
            }), needsUser: false);
        }

        /// <summary>
        /// The bundle groups of the game's economy files (Data/Economy/*.json: inGameBundles,
        /// levelRewardBundles, ...), by their names there.
        /// </summary>
        private static Dictionary<string, Dictionary<string, Bundle>> EconomyFileBundles()
        {
            var groups = new Dictionary<string, Dictionary<string, Bundle>>();
            foreach (string file in Directory.GetFiles(TransactionRoutes.GameFolder(Path.Combine("Data", "Economy")), "*.json"))
            {
                using (JsonDocument economy = JsonDocument.Parse(File.ReadAllBytes(file)))
                {
                    foreach (JsonProperty group in economy.RootElement.EnumerateObject().Where(g => g.Name.EndsWith("Bundles", StringComparison.Ordinal)))
                    {
                        if (!groups.TryGetValue(group.Name, out Dictionary<string, Bundle> bundles))
                        {
                            groups[group.Name] = bundles = new Dictionary<string, Bundle>();
                        }
                        foreach (JsonProperty bundle in group.Value.EnumerateObject())
                        {
                            bundles[bundle.Name] = bundle.Value.Deserialize<Bundle>();
                        }
                    }
                }
            }
            return groups;
        }

        /// <summary>A bundle of any group by its id; null where there is none.</summary>
        public static Bundle Find(string bundleId)
        {
            return Bundles.Values.Select(group => group.TryGetValue(bundleId, out Bundle b) ? b : null).FirstOrDefault(b => b != null);
        }

        /// <summary>
        /// Brings back the lives the time since the last one has earned, one each refill interval,
        /// up to the most; the clock runs only while some are missing.
        /// </summary>
        public static void RefillOverTime(Dictionary<string, object> lives, DateTimeOffset now)
        {
            long nowMillis = now.ToUnixTimeMilliseconds();
            long interval = (long)LifeRefillInterval.TotalMilliseconds;
            long next = Long(lives, "NextLifeTimeMillis");
            int current = Int(lives, "CurrentNumLives");
            int max = Int(lives, "MaxNumLives");

            while (current < max && next > 0 && next <= nowMillis)
            {
                current++;
                next += interval;
            }

            if (current >= max)
            {
                next = 0;
            }
            else if (next == 0)
            {
                next = nowMillis + interval;
            }

            lives["CurrentNumLives"] = current;
            lives["NextLifeTimeMillis"] = next;
        }

        private static RawReply ChangeLives(RouteRequest r, Action<Dictionary<string, object>> change)
        {
            Dictionary<string, object> lives = TransactionRoutes.Lives(r.State);
            change(lives);
            RefillOverTime(lives, new DateTimeOffset(r.State.Now));
            return TransactionRoutes.Json(lives);
        }

        /// <summary>
        /// Takes the bundle's cost from the inventory and changes the lives; too little hard
        /// currency is refused with nothing taken.
        /// </summary>
        private static RawReply Buy(RouteRequest r, string bundleId, Action<Dictionary<string, object>> change)
        {
            Dictionary<string, int> items = TransactionRoutes.Items(r.State);
            if (!Pay(items, Bundles["lives"][bundleId].cost))
            {
                return Refused("Not enough " + HardCurrency);
            }

            Dictionary<string, object> lives = TransactionRoutes.Lives(r.State);
            change(lives);
            RefillOverTime(lives, new DateTimeOffset(r.State.Now));
            return TransactionRoutes.Json(new { playerLives = lives, playerInventory = new { inventory = items } });
        }

        private class SpinDay
        {
            public DateTime Day;
            public int SpinCount;
            public long LastFreeSpinTimeMillis;
        }

        private static SpinDay Today(GameState state)
        {
            DateTime today = state.Now.Date;
            if (!state.Progress.TryGetValue(DailySpinKey, out object value) || ((SpinDay)value).Day != today)
            {
                long last = value == null ? 0 : ((SpinDay)value).LastFreeSpinTimeMillis;
                value = new SpinDay { Day = today, LastFreeSpinTimeMillis = last };
                state.Progress[DailySpinKey] = value;
            }
            return (SpinDay)value;
        }

        private static object SpinStatus(GameState state)
        {
            SpinDay day = Today(state);
            return new
            {
                freeSpinAvailable = day.SpinCount == 0,
                guildSpinAvailable = false,
                spinCount = day.SpinCount,
                lastFreeSpinTimeMillis = day.LastFreeSpinTimeMillis,
            };
        }

        /// <summary>
        /// The spin the player is due: the free one first each day, then the paid ones in turn,
        /// each paid for before its prize is drawn and granted.
        /// </summary>
        private static RawReply Spin(RouteRequest r)
        {
            string spinId = ReadItem1(r);
            SpinDay day = Today(r.State);
            string due = day.SpinCount == 0 ? "FREE_SPIN" : "PAID_SPIN_" + day.SpinCount;
            if (spinId != due || !Bundles["dailySpin"].ContainsKey(due))
            {
                return Refused("No " + spinId + " available");
            }

            Dictionary<string, int> items = TransactionRoutes.Items(r.State);
            if (!Pay(items, Bundles["dailySpin"][due].cost))
            {
                return Refused("Not enough " + HardCurrency);
            }

            Bundle prize = SpinPrizes[Random.Next(SpinPrizes.Count)];
            foreach (var reward in prize.reward)
            {
                items.TryGetValue(reward.Key, out int balance);
                items[reward.Key] = balance + reward.Value;
            }

            Dictionary<string, object> lives = TransactionRoutes.Lives(r.State);
            long now = new DateTimeOffset(r.State.Now).ToUnixTimeMilliseconds();
            foreach (var other in prize.otherReward)
            {
                lives["UnlimitedLivesExpirationTimeMillis"] = Math.Max(Long(lives, "UnlimitedLivesExpirationTimeMillis"), now) + other.Value;
            }
            RefillOverTime(lives, new DateTimeOffset(r.State.Now));

            if (due == "FREE_SPIN")
            {
                day.LastFreeSpinTimeMillis = now;
            }
            day.SpinCount++;

            return TransactionRoutes.Json(new
            {
                spinCount = day.SpinCount,
                lastFreeSpinTimeMillis = day.LastFreeSpinTimeMillis,
                appliedBundle = prize,
                playerLives = lives,
                playerInventory = new { inventory = items },
            });
        }

        private static bool Pay(Dictionary<string, int> items, Dictionary<string, int> cost)
        {
            if (cost.Any(c => (items.TryGetValue(c.Key, out int balance) ? balance : 0) < c.Value))
            {
                return false;
            }
            foreach (var c in cost)
            {
                items[c.Key] -= c.Value;
            }
            return true;
        }

        private static RawReply Refused(string message)
        {
            RawReply reply = TransactionRoutes.Json(message);
            reply.StatusCode = 400;
            return reply;
        }

        internal static string ReadItem1(RouteRequest r)
        {
            using (JsonDocument body = JsonDocument.Parse(r.Body.Length == 0 ? new byte[] { (byte)'{', (byte)'}' } : r.Body))
            {
                return body.RootElement.TryGetProperty("Item1", out JsonElement item) ? item.GetString() : null;
            }
        }

        internal static int Int(Dictionary<string, object> values, string key)
        {
            return values.TryGetValue(key, out object value) ? Convert.ToInt32(value) : 0;
        }

        private static long Long(Dictionary<string, object> values, string key)
        {
            return values.TryGetValue(key, out object value) ? Convert.ToInt64(value) : 0;
        }

        private static ProgressionLevelDto XPLevel(int level, long required, params (string key, int quantity)[] rewards)
        {
            return new ProgressionLevelDto
            {
                Level = level,
                Required = required,
                Rewards = rewards.Select(r => new LineItemAdjustmentDto { CommodityKey = r.key, Quantity = r.quantity }).ToList()
            };
        }
    }
}
