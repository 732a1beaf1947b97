// Stand-in for the game's server: the routes the end of a level reaches. The transaction server's level
// reports (the loss, the win with its score; the start, which takes a life, is the economy's) and the level
// scores they keep, and the puzzle server's level end, which moves the player's puzzle progress on; the
// boosters' use bundles, which take a booster from the player's items.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Pantheon.Common.Modules.Puzzles.Game;

namespace GameServer
{
    public static class LevelRoutes
    {
        private const string LevelsKey = "transaction.levels";
        private const string PuzzleKey = "puzzle.progress";

        /// <summary>The boosters' use bundles (the booster's item id and _USE): each costs one of the booster.</summary>
        public static readonly Dictionary<string, EconomyRoutes.Bundle> BoosterUseBundles = new[]
        {
            "SINGLE_BREAKER", "ROW_BREAKER", "COLUMN_BREAKER", "PLUS_BREAKER", "FREE_SWAP", "COLOR_BREAKER",
            "STAR_BREAKER", "X_BREAKER", "EXPLOSION_BREAKER", "DOUBLE_ROW_BREAKER", "DOUBLE_COLUMN_BREAKER",
            "MATCH5_RANDOM_REPLACEMENT", "MATCH6_RANDOM_REPLACEMENT", "MATCH4L_RANDOM_REPLACEMENT", "CHARACTER_BOOST", "EXTRA_MOVE",
        }.ToDictionary(booster => booster + "_USE", booster => new EconomyRoutes.Bundle { cost = new Dictionary<string, int> { { booster, 1 } } });

        public static void Add(Server server)
        {
            EconomyRoutes.Bundles["boosters"] = BoosterUseBundles;
            server.Post("game/player/level/loss", r => TransactionRoutes.Json(new Dictionary<string, object>()), needsUser: false);
            server.Post("game/player/level", ReportLevelWon, needsUser: false);
            server.Get("game/player/levels", r => TransactionRoutes.Json(Levels(r.State)), needsUser: false);

            server.Post("puzzle/{locationId}/{puzzleIndex}/complete", r =>
            {
                EndLevelRequest request = r.Read<EndLevelRequest>() ?? new EndLevelRequest();
                PuzzleProgressDto progress = Puzzle(r.State);
                int puzzleIndex = int.Parse(r["puzzleIndex"]);
                if (request.Won && puzzleIndex >= progress.LocationPuzzle)
                {
                    progress.LocationPuzzle = puzzleIndex + 1;
                }
                return new EndLevelResponse { Puzzle = progress, Inventory = r.State.InventoryResponse() };
            });
        }

        /// <summary>
        /// The win report: (level id, score, difficulty, replay, apply reward, life key). The best score and the
        /// highest difficulty won are kept; the player's items come back.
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
            }
            return TransactionRoutes.Json(new { inventory = TransactionRoutes.Items(r.State) });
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
