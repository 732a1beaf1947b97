// Stand-in for the game's server: the routes the end of a level reaches. The transaction server's level
// reports (the loss, the win with its score and its reward and the life its start took; the start, which takes a life, is the economy's), the level
// scores and the lost levels' life keys they keep, and the puzzle server's level end, which moves the player's puzzle progress on
// (from a location's last puzzle to the next location's first); the boosters' use bundles, which take a booster from the
// player's items; the extra moves bundles. The puzzle
// server's config (puzzle/config: a location for each of the game's regions, Resources/Regions, whose puzzles
// are its level markers' levels) and the player's puzzle progress (puzzle).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Pantheon.Common.Modules.Puzzles;
using Pantheon.Common.Modules.Puzzles.Game;

namespace GameServer
{
    public static class LevelRoutes
    {
        private const string LevelsKey = "transaction.levels";
        private const string PuzzleKey = "puzzle.progress";
        private const string LossesKey = "transaction.losses";
        private const string StartsKey = "transaction.starts";

        /// <summary>The boosters' use bundles (the booster's item id and _USE): each costs one of the booster.</summary>
        public static readonly Dictionary<string, EconomyRoutes.Bundle> BoosterUseBundles = new[]
        {
            "SINGLE_BREAKER", "ROW_BREAKER", "COLUMN_BREAKER", "PLUS_BREAKER", "FREE_SWAP", "COLOR_BREAKER",
            "STAR_BREAKER", "X_BREAKER", "EXPLOSION_BREAKER", "DOUBLE_ROW_BREAKER", "DOUBLE_COLUMN_BREAKER",
            "MATCH5_RANDOM_REPLACEMENT", "MATCH6_RANDOM_REPLACEMENT", "MATCH4L_RANDOM_REPLACEMENT", "CHARACTER_BOOST", "EXTRA_MOVE",
        }.ToDictionary(booster => booster + "_USE", booster => new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { booster, 1 } } });

        /// <summary>
        /// The five moves the out-of-moves popup sells (the game adds the moves itself): for hard currency, dearer
        /// each time the moves run out in a level, up to the fifth; or for one of the player's free continues.
        /// </summary>
        public static readonly Dictionary<string, EconomyRoutes.Bundle> MovesBundles = new Dictionary<string, EconomyRoutes.Bundle>
        {
            ["FIVE_MOVES_1"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "HARD_CURRENCY", 10 } } },
            ["FIVE_MOVES_2"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "HARD_CURRENCY", 15 } } },
            ["FIVE_MOVES_3"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "HARD_CURRENCY", 20 } } },
            ["FIVE_MOVES_4"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "HARD_CURRENCY", 25 } } },
            ["FIVE_MOVES_5"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "HARD_CURRENCY", 30 } } },
            ["FIVE_MOVES_FREE"] = new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { "FREE_CONTINUE", 1 } } },
        };

        public static void Add(Server server)
        {
            EconomyRoutes.Bundles["boosters"] = BoosterUseBundles;
            EconomyRoutes.Bundles["moves"] = MovesBundles;
            server.Post("game/player/level/loss", r =>
            {
                // The body is the tuple (life key): the key the level's start was reported with. Its life stays taken.
                string key = EconomyRoutes.ReadItem1(r);
                Starts(r.State).Remove(key);
                Losses(r.State).Add(key);
                return TransactionRoutes.Json(new Dictionary<string, object>());
            }, needsUser: false);
            server.Post("game/player/level", ReportLevelWon, needsUser: false);
            server.Get("game/player/levels", r => TransactionRoutes.Json(Levels(r.State)), needsUser: false);

            // The config and the player's progress, which the start-up reads, are read without the services' session,
            // as the transaction server's player routes are: the stand-in keeps one player.
            server.Get("puzzle/config", r => PuzzleConfig(), needsUser: false);
            server.Get("puzzle", r => Puzzle(r.State), needsUser: false);
            server.Post("puzzle/{locationId}/{puzzleIndex}/complete", r =>
            {
                EndLevelRequest request = r.Read<EndLevelRequest>() ?? new EndLevelRequest();
                PuzzleProgressDto progress = Puzzle(r.State);
                int puzzleIndex = int.Parse(r["puzzleIndex"]);
                if (request.Won && puzzleIndex >= progress.LocationPuzzle)
                {
                    // A location's last puzzle won leads on to the next location's first; the last location's stays.
                    PuzzleConfigResponse config = PuzzleConfig();
                    List<string> locations = config.LocationMeta[config.MainLocationMeta].LocationMeta;
                    if (puzzleIndex + 1 < config.Locations[locations[progress.LocationId]].Puzzles.Count)
                    {
                        progress.LocationPuzzle = puzzleIndex + 1;
                    }
                    else if (progress.LocationId + 1 < locations.Count)
                    {
                        progress.LocationId++;
                        progress.LocationPuzzle = 0;
                    }
                }
                return new EndLevelResponse { Puzzle = progress, Inventory = r.State.InventoryResponse() };
            });
        }

        /// <summary>
        /// The win report: (level id, score, difficulty, replay, apply reward, life key). The best score and the
        /// highest difficulty won are kept, the level's reward bundle (LEVEL_REWARD_level_difficulty) granted when
        /// the report asks for it; the player's items come back.
        /// </summary>
        private static object ReportLevelWon(RouteRequest r)
        {
            using (JsonDocument doc = JsonDocument.Parse(Encoding.UTF8.GetString(r.Body)))
            {
                JsonElement report = doc.RootElement;
                string levelId = report.GetProperty("Item1").GetString();
                int score = report.GetProperty("Item2").GetInt32();
                int difficulty = report.GetProperty("Item3").GetInt32();
                Dictionary<string, Dictionary<string, int>> levels = Levels(r.State);
                Dictionary<string, int> best;
                if (!levels.TryGetValue(levelId, out best))
                {
                    levels[levelId] = best = new Dictionary<string, int> { { "score", 0 }, { "difficulty", 0 } };
                }
                best["score"] = System.Math.Max(best["score"], score);
                best["difficulty"] = System.Math.Max(best["difficulty"], difficulty);
                EconomyRoutes.Bundle reward = EconomyRoutes.Find("LEVEL_REWARD_" + levelId + "_" + difficulty);
                if (report.GetProperty("Item5").GetBoolean() && reward != null)
                {
                    MapRoutes.Grant(TransactionRoutes.Items(r.State), reward.reward);
                }
                // A win reported with a level start's life key gives that start's life back, once.
                if (Starts(r.State).Remove(report.GetProperty("Item6").GetString()))
                {
                    Dictionary<string, object> lives = TransactionRoutes.Lives(r.State);
                    lives["CurrentNumLives"] = System.Math.Min(EconomyRoutes.Int(lives, "CurrentNumLives") + 1, EconomyRoutes.Int(lives, "MaxNumLives"));
                    EconomyRoutes.RefillOverTime(lives, new System.DateTimeOffset(r.State.Now));
                }
            }
            return TransactionRoutes.Json(new { inventory = TransactionRoutes.Items(r.State) });
        }

        /// <summary>
        /// The locations in the regions' order, each named by its region's id (as the game names the location
        /// of a level it ends) and holding the levels of its level markers in marker order ("Level" and the id).
        /// </summary>
        private static PuzzleConfigResponse PuzzleConfig()
        {
            var locations = new Dictionary<string, LocationDto>();
            string folder = Path.Combine(TransactionRoutes.GameFolder("Resources"), "Regions");
            foreach (string file in Directory.GetFiles(folder, "Region*.bytes"))
            {
                int id;
                if (!int.TryParse(Path.GetFileNameWithoutExtension(file).Substring("Region".Length), out id))
                {
                    continue;
                }
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(file)))
                {
                    JsonElement region = doc.RootElement;
                    locations[id.ToString()] = new LocationDto
                    {
                        Id = id.ToString(),
                        SceneName = region.GetProperty("sceneName").GetString(),
                        Puzzles = region.GetProperty("markers").EnumerateObject()
                            .Where(marker => marker.Value.TryGetProperty("levelId", out _))
                            .OrderBy(marker => int.Parse(marker.Name))
                            .Select(marker => new PuzzleDto { ContentItem = "Level" + marker.Value.GetProperty("levelId").GetInt32() })
                            .ToList(),
                    };
                }
            }
            const string main = "main";
            return new PuzzleConfigResponse
            {
                Version = "1",
                MainLocationMeta = main,
                Locations = locations,
                LocationMeta = new Dictionary<string, LocationMetaDto>
                {
                    [main] = new LocationMetaDto { Id = main, LocationMeta = locations.Keys.OrderBy(int.Parse).ToList() },
                },
            };
        }

        private static Dictionary<string, Dictionary<string, int>> Levels(GameState state)
        {
            object levels;
            if (!state.Progress.TryGetValue(LevelsKey, out levels))
            {
                state.Progress[LevelsKey] = levels = new Dictionary<string, Dictionary<string, int>>();
            }
            return (Dictionary<string, Dictionary<string, int>>)levels;
        }

        /// <summary>The life keys of the level starts that no win or loss has reported yet.</summary>
        public static List<string> Starts(GameState state)
        {
            object starts;
            if (!state.Progress.TryGetValue(StartsKey, out starts))
            {
                state.Progress[StartsKey] = starts = new List<string>();
            }
            return (List<string>)starts;
        }

        /// <summary>The life keys of the levels reported lost.</summary>
        public static List<string> Losses(GameState state)
        {
            object losses;
            if (!state.Progress.TryGetValue(LossesKey, out losses))
            {
                state.Progress[LossesKey] = losses = new List<string>();
            }
            return (List<string>)losses;
        }

        private static PuzzleProgressDto Puzzle(GameState state)
        {
            object progress;
            if (!state.Progress.TryGetValue(PuzzleKey, out progress))
            {
                state.Progress[PuzzleKey] = progress = new PuzzleProgressDto
                {
                    IsAccessible = true,
                    Active = true,
                    PreloadBoosters = new List<string>(),
                    Boosters = new List<string>(),
                };
            }
            return (PuzzleProgressDto)progress;
        }
    }
}
