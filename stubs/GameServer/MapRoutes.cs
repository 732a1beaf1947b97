// Stand-in for the game's server, the map's routes: the player's region quests on the transaction server
// (game/player/quests, completeQuest, claimQuest with the quest's reward bundle), a bundle applied in game
// (game/bundle/apply: a buildable bought with its cost bundle, a booster pack), and the tutorials the player has finished
// (the Pantheon server's tutorial/me, tutorial/add, tutorial/clear), kept in the GameState.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Pantheon.Common.Modules.Tutorials;

namespace GameServer
{
    public static class MapRoutes
    {
        private const string QuestsKey = "map.quests";
        private const string TutorialsKey = "map.tutorials";
        private const string Completed = "COMPLETED";
        private const string Claimed = "CLAIMED";

        /// <summary>
        /// The first region's buildable, bought with its cost bundle (GameStoreUtils: the item id and
        /// "_BUNDLE"), which grants the buildable.
        /// </summary>
        public static readonly Dictionary<string, EconomyRoutes.Bundle> BuildableBundles = new Dictionary<string, EconomyRoutes.Bundle>
        {
            ["R1_BUILDABLE_1_BUNDLE"] = new EconomyRoutes.Bundle
            {
                cost = new Dictionary<string, int> { { "SOFT_CURRENCY", 300 } },
                reward = new Dictionary<string, int> { { "R1_BUILDABLE_1", 1 } },
            },
        };

        /// <summary>
        /// The first region's quests' rewards (GameStoreUtils: the quest id and "_REWARD").
        /// </summary>
        public static readonly Dictionary<string, EconomyRoutes.Bundle> QuestRewardBundles = new Dictionary<string, EconomyRoutes.Bundle>
        {
            ["R1_QUEST_LEVELS_REWARD"] = new EconomyRoutes.Bundle { reward = new Dictionary<string, int> { { "SOFT_CURRENCY", 200 } } },
            ["R1_QUEST_BUILDABLE_REWARD"] = new EconomyRoutes.Bundle { reward = new Dictionary<string, int> { { "HARD_CURRENCY", 5 } } },
        };

        public static void Add(Server server)
        {
            EconomyRoutes.Bundles["buildables"] = BuildableBundles;
            EconomyRoutes.Bundles["quests"] = QuestRewardBundles;

            // Quests: the region's quest states, a quest reported completed, a completed quest claimed
            server.Get("game/player/quests", r => TransactionRoutes.Json(Quests(r.State).Select(q => new { id = q.Key, state = q.Value })), needsUser: false);
            server.Post("game/player/completeQuest/{questId}", CompleteQuest, needsUser: false);
            server.Post("game/player/claimQuest/{questId}", ClaimQuest, needsUser: false);

            // A bundle bought in game: its cost taken, hard currency up to the given most for what is short
            server.Post("game/bundle/apply", ApplyBundle, needsUser: false);

            // Tutorials finished, as the Pantheon server keeps them for the user
            server.Get("tutorial/me", r => new TutorialCompleteDto { TutorialsCompleted = Tutorials(r.State).ToList() });
            server.Post("tutorial/add", r =>
            {
                List<string> tutorials = Tutorials(r.State);
                foreach (string id in r.Read<TutorialCompleteRequest>().TutorialsCompleted ?? new List<string>())
                {
                    if (!tutorials.Contains(id))
                    {
                        tutorials.Add(id);
                    }
                }
                return new TutorialCompleteDto { TutorialsCompleted = tutorials.ToList() };
            });
            server.Delete("tutorial/clear", r =>
            {
                Tutorials(r.State).Clear();
                return new TutorialCompleteDto { TutorialsCompleted = new List<string>() };
            });
        }

        internal static Dictionary<string, string> Quests(GameState state)
        {
            if (!state.Progress.TryGetValue(QuestsKey, out object quests))
            {
                quests = new Dictionary<string, string>();
                state.Progress[QuestsKey] = quests;
            }
            return (Dictionary<string, string>)quests;
        }

        internal static List<string> Tutorials(GameState state)
        {
            if (!state.Progress.TryGetValue(TutorialsKey, out object tutorials))
            {
                tutorials = new List<string>();
                state.Progress[TutorialsKey] = tutorials;
            }
            return (List<string>)tutorials;
        }

        private static object CompleteQuest(RouteRequest r)
        {
            Dictionary<string, string> quests = Quests(r.State);
            if (!quests.ContainsKey(r["questId"]))
            {
                quests[r["questId"]] = Completed;
            }
            return TransactionRoutes.Json(new Dictionary<string, object>());
        }

        /// <summary>
        /// A completed quest is claimed once: its reward bundle goes into the inventory.
        /// </summary>
        private static object ClaimQuest(RouteRequest r)
        {
            Dictionary<string, string> quests = Quests(r.State);
            string questId = r["questId"];
            if (!quests.TryGetValue(questId, out string state) || state != Completed)
            {
                return Error(409, "Quest " + questId + " is not completed or already claimed");
            }

            Dictionary<string, int> items = TransactionRoutes.Items(r.State);
            if (QuestRewardBundles.TryGetValue(questId + "_REWARD", out EconomyRoutes.Bundle reward))
            {
                Grant(items, reward.reward);
            }
            quests[questId] = Claimed;
            return TransactionRoutes.Json(new { inventory = items });
        }

        /// <summary>
        /// The body is the tuple (bundle type, bundle id, one time use, most hard currency). The cost is
        /// taken from the inventory; what the inventory lacks is paid in hard currency, one for one, up to
        /// the most given; then the reward is granted.
        /// </summary>
        private static object ApplyBundle(RouteRequest r)
        {
            JsonElement body = JsonDocument.Parse(Encoding.UTF8.GetString(r.Body)).RootElement;
            string bundleId = body.GetProperty("Item2").GetString();
            int maxHardCurrency = body.GetProperty("Item4").GetInt32();
            EconomyRoutes.Bundle bundle = EconomyRoutes.Find(bundleId);
            if (bundle == null)
            {
                return Error(404, "No bundle " + bundleId);
            }

            Dictionary<string, int> items = TransactionRoutes.Items(r.State);
            int shortfall = bundle.cost.Sum(c => System.Math.Max(c.Value - Balance(items, c.Key), 0));
            if (shortfall > maxHardCurrency || shortfall > Balance(items, "HARD_CURRENCY"))
            {
                return Error(400, "Not enough items for " + bundleId);
            }

            foreach (KeyValuePair<string, int> cost in bundle.cost)
            {
                items[cost.Key] = System.Math.Max(Balance(items, cost.Key) - cost.Value, 0);
            }
            if (shortfall > 0)
            {
                items["HARD_CURRENCY"] = Balance(items, "HARD_CURRENCY") - shortfall;
            }
            Grant(items, bundle.reward);
            return TransactionRoutes.Json(new { playerInventory = new { inventory = items } });
        }

        private static int Balance(Dictionary<string, int> items, string item)
        {
            return items.TryGetValue(item, out int balance) ? balance : 0;
        }

        internal static void Grant(Dictionary<string, int> items, Dictionary<string, int> reward)
        {
            foreach (KeyValuePair<string, int> item in reward)
            {
                items[item.Key] = Balance(items, item.Key) + item.Value;
            }
        }

        private static RawReply Error(int status, string message)
        {
            return new RawReply { Body = Encoding.UTF8.GetBytes(message), ContentType = "text/plain", StatusCode = status };
        }
    }
}
