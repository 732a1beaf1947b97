// Stand-in for the game's transaction server (EvtaTix.TransactionServer, under game/) and for its data and
// asset-bundle host (under assets/): the routes the game's start-up calls, answered in the JSON the client
// parses, from the GameState, and the data files from the game's own Resources folder (001_EvtaTix/Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public static class TransactionRoutes
    {
        private const string ItemsKey = "transaction.items";
        private const string LivesKey = "transaction.lives";

        /// <summary>The player's name on the transaction server (its profile, guild memberships, event winners).</summary>
        public const string PlayerName = "Guest";

        public static void Add(Server server)
        {
            // Connection test and experiments
            server.Map("HEAD", "game/time", r => Json(string.Empty), needsUser: false);
            server.Post("game/player/leanplum/startSession", r => Json(new Dictionary<string, object>()), needsUser: false);
            server.Get("game/player/leanplum/getVars", r => Json(new { response = new[] { new { vars = ExperimentVariables } } }), needsUser: false);

            // Economy: bundles by type, exchange rates, and the tags of every item the player can hold
            server.Get("game/economy/bundles", r => Json(EconomyRoutes.Bundles), needsUser: false);
            server.Get("game/economy/exchangeRates", r => Json(new Dictionary<string, int>()), needsUser: false);
            server.Get("game/economy/items", r => Json(Items(r.State).Keys.ToDictionary(item => item, item => ItemTags.TryGetValue(item, out string[] tags) ? tags : new string[0])), needsUser: false);

            // The player: profile and inventory, lives, level scores (quests: MapRoutes; the guild: TransactionServerRoutes)
            server.Put("game/player/init", r => Json(new
            {
                playerInventory = new { inventory = Items(r.State) },
                playerData = new
                {
                    playerName = PlayerName,
                    facebookId = string.Empty,
                    facebookFriends = new string[0],
                    ftueSteps = new string[0],
                    currentCardNumber = 0,
                    daysLoggedIn = 1,
                    lastLoginTimeMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    vehicle = string.Empty,
                },
            }), needsUser: false);
            server.Get("game/player/lives", r => Json(Lives(r.State)), needsUser: false);
            server.Get("game/player/levels", r => Json(new Dictionary<string, object>()), needsUser: false);

            // Data files (versions, variables, regions) and asset bundles with their manifests
            server.Get("assets/{file}", r => ResourceFile(r["file"]), needsUser: false);
            server.Get("assets/{version}/{file}", r => AssetBundleFile(r["file"]), needsUser: false);
            server.Get("assets/{version}/{folder}/{file}", r => ResourceFile(r["folder"] + "/" + r["file"]), needsUser: false);
        }

        /// <summary>
        /// The experiment variables the player is given: the features a missing variable turns off (the daily
        /// spin, the life lifter) on, and the rewarded videos offered for gems and lives.
        /// </summary>
        public static readonly Dictionary<string, object> ExperimentVariables = new Dictionary<string, object>
        {
            { "enable_dailyspin", true },
            { "enable_life_lifter_purchase", true },
            { "ads_video_hardcurrency_enabled", true },
            { "ads_video_lives_enabled", true },
        };

        /// <summary>
        /// The tags of the items that have any: the runner the game ships with and its second outfit (the runner
        /// select lists the CHARACTER items, each with the OUTFIT items named after it).
        /// </summary>
        public static readonly Dictionary<string, string[]> ItemTags = new Dictionary<string, string[]>
        {
            ["SCARLETT_FOX"] = new[] { "CHARACTER" },
            ["SCARLETT_FOX_OUTFIT_1"] = new[] { "OUTFIT" },
        };

        /// <summary>
        /// The transaction server's inventory of the player, by item id; a new player's comes from the shop's
        /// starting items.
        /// </summary>
        public static Dictionary<string, int> Items(GameState state)
        {
            if (!state.Progress.TryGetValue(ItemsKey, out object items))
            {
                items = new Dictionary<string, int> { { "HARD_CURRENCY", 50 }, { "SOFT_CURRENCY", 500 }, { "SCARLETT_FOX", 1 }, { "SCARLETT_FOX_OUTFIT_1", 1 } };
                state.Progress[ItemsKey] = items;
            }
            return (Dictionary<string, int>)items;
        }

        public static Dictionary<string, object> Lives(GameState state)
        {
            if (!state.Progress.TryGetValue(LivesKey, out object lives))
            {
                lives = new Dictionary<string, object>
                {
                    { "CurrentNumLives", 5 }, { "MaxNumLives", 5 }, { "LifeLifterLives", 0 },
                    { "NextLifeTimeMillis", 0L }, { "UnlimitedLivesExpirationTimeMillis", 0L },
                };
                state.Progress[LivesKey] = lives;
            }
            EconomyRoutes.RefillOverTime((Dictionary<string, object>)lives, new DateTimeOffset(state.Now));
            return (Dictionary<string, object>)lives;
        }

        internal static RawReply Json(object value)
        {
            string text = value as string ?? JsonSerializer.Serialize(value);
            return new RawReply { Body = Encoding.UTF8.GetBytes(text), ContentType = "application/json" };
        }

        /// <summary>
        /// A file of the game's Resources folder by its path there; 404 when there is none.
        /// </summary>
        private static RawReply ResourceFile(string path)
        {
            string file = Path.Combine(GameFolder("Resources"), path);
            if (path.Contains("..") || !File.Exists(file))
            {
                return new RawReply { Body = new byte[0], StatusCode = 404 };
            }
            return new RawReply { Body = File.ReadAllBytes(file) };
        }

        /// <summary>
        /// An asset bundle is a folder of 001_EvtaTix/AssetBundles zipped; its manifest names the zip's hash,
        /// the line GameCaching reads to tell whether its cached copy is current.
        /// </summary>
        private static RawReply AssetBundleFile(string name)
        {
            bool manifest = name.EndsWith(".manifest", StringComparison.Ordinal);
            string bundle = manifest ? name.Substring(0, name.Length - ".manifest".Length) : name;
            string folder = Path.Combine(GameFolder("AssetBundles"), bundle);
            if (bundle.Contains("..") || !Directory.Exists(folder))
            {
                return new RawReply { Body = new byte[0], StatusCode = 404 };
            }

            byte[] zip = Zip(folder);
            if (!manifest)
            {
                return new RawReply { Body = zip };
            }

            string hash = Convert.ToHexString(SHA256.HashData(zip)).ToLowerInvariant();
            string text = "ManifestFileVersion: 0\nHashes:\n  AssetFileHash:\n    serializedVersion: 2\n    Hash: " + hash + "\n";
            return new RawReply { Body = Encoding.UTF8.GetBytes(text), ContentType = "text/plain" };
        }

        private static byte[] Zip(string folder)
        {
            using (var buffer = new MemoryStream())
            {
                using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
                {
                    foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        ZipArchiveEntry entry = zip.CreateEntry(Path.GetRelativePath(folder, file).Replace('\\', '/'));
                        entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                        using (Stream stream = entry.Open())
                        {
                            byte[] bytes = File.ReadAllBytes(file);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// A folder of 001_EvtaTix, found above the working folder or the program.
        /// </summary>
        internal static string GameFolder(string name)
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "001_EvtaTix")))
                    {
                        return Path.Combine(dir.FullName, "001_EvtaTix", name);
                    }
                }
            }
            return Path.GetFullPath(name);
        }
    }
}
