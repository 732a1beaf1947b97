// Stand-in for the game's server: the little it remembers (one user, an inventory, progress, the
// content it hands out, the store), kept in memory for as long as the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TorneVik.Common;
using TorneVik.Common.Modules.Buffs;

namespace GameServer
{
    public class ServerUser
    {
        public int Id { get; set; }
        public string SecretKey { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool IsGuest { get; set; } = true;
    }

    public class GameState
    {
        public ServerUser User { get; set; }

        /// <summary>
        /// How far the server's clock is ahead of this machine's; the transaction server reports
        /// Now with each reply.
        /// </summary>
        public TimeSpan ClockOffset { get; set; }
        public DateTime Now => DateTime.UtcNow + ClockOffset;
        public int NextUserId { get; set; } = 1001;

        /// <summary>
        /// Commodity key to quantity; a new user starts with the starting inventory.
        /// </summary>
        public Dictionary<string, int> Inventory { get; } = new Dictionary<string, int>();
        public Dictionary<string, int> StartingInventory { get; } = new Dictionary<string, int> { { "Gem", 50 }, { "Life", 5 } };

        /// <summary>
        /// Free-form progress kept by the game's own routes (puzzle, idle, xp, tutorial).
        /// </summary>
        public Dictionary<string, object> Progress { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The idle mode's config (IdleRoutes): runners, chests, coin values and timing.
        /// </summary>
        public IdleConfig IdleConfig { get; set; } = IdleConfig.Default();

        /// <summary>
        /// Downloadable content: item name to zip, served at content-files/{item}.zip.
        /// </summary>
        public Dictionary<string, byte[]> Content { get; } = new Dictionary<string, byte[]>();
        public string ContentVersion { get; set; } = "1";

        public BuffsManifest Buffs { get; } = new BuffsManifest
        {
            Version = "1",
            Buffs = new Dictionary<string, BuffDto>
            {
                ["UnlimitedLives"] = new BuffDto { Id = "UnlimitedLives", CommodityKey = "UnlimitedLives", Category = "Lives", Type = "UnlimitedLives", Name = "Unlimited lives", Duration = TimeSpan.FromMinutes(30) }
            }
        };
        public List<UserBuffDto> ActiveBuffs { get; } = new List<UserBuffDto>();

        /// <summary>
        /// Storefront name to its listings; listings with an IapSku are bought through the app
        /// store, the others with the commodities of their Debit.
        /// </summary>
        public Dictionary<string, List<StoreListingSkuDto>> Storefronts { get; } = new Dictionary<string, List<StoreListingSkuDto>>
        {
            ["Main"] = new List<StoreListingSkuDto>
            {
                Listing("GemsSmall", "com.tornevik.pantheon.gems.small", "USD", 199, "Gem", 100),
                Listing("SingleBreakerPack", null, "Gem", 30, "SingleBreaker", 3),
            },
            ["Lives"] = new List<StoreListingSkuDto> { Listing("RefillLives", null, "Gem", 20, "Life", 5) }
        };
        public string StoreVersion { get; set; } = "1";
        public Dictionary<string, int> PurchaseCounts { get; } = new Dictionary<string, int>();
        public HashSet<string> UsedTransactionIds { get; } = new HashSet<string>();

        /// <summary>
        /// Every call answered, as "METHOD path", for tests to look at.
        /// </summary>
        public List<string> Log { get; } = new List<string>();

        public static StoreListingSkuDto Listing(string name, string iapSku, string debitKey, int debit, string creditKey, int credit)
        {
            return new StoreListingSkuDto
            {
                Name = name,
                IapSku = iapSku,
                Debit = new InventoryAdjustmentDto { Adjustments = new List<LineItemAdjustmentDto> { new LineItemAdjustmentDto { CommodityKey = debitKey, Quantity = debit } } },
                Credit = new InventoryAdjustmentDto { Adjustments = new List<LineItemAdjustmentDto> { new LineItemAdjustmentDto { CommodityKey = creditKey, Quantity = credit } } }
            };
        }

        public ServerUser CreateUser(string name, string email, string password)
        {
            User = new ServerUser
            {
                Id = NextUserId++,
                SecretKey = Guid.NewGuid().ToString("N"),
                Name = string.IsNullOrEmpty(name) ? "Player" + NextUserId : name,
                Email = email,
                Password = password,
                IsGuest = string.IsNullOrEmpty(email)
            };
            Inventory.Clear();
            foreach (var item in StartingInventory)
            {
                Inventory[item.Key] = item.Value;
            }
            Progress.Clear();
            PurchaseCounts.Clear();
            ActiveBuffs.Clear();
            return User;
        }

        public InventoryResponse InventoryResponse()
        {
            return new InventoryResponse
            {
                OwnedItems = Inventory.ToDictionary(item => item.Key, item => new UserInventoryLineItemDto { Count = item.Value, Modified = DateTime.UtcNow })
            };
        }

        /// <summary>
        /// Applies the adjustments (sign from the caller), or nothing at all when one would leave
        /// a quantity below zero.
        /// </summary>
        public Error Adjust(InventoryAdjustmentDto adjustments, int sign)
        {
            var lines = adjustments?.Adjustments ?? new List<LineItemAdjustmentDto>();
            foreach (var line in lines)
            {
                int quantity;
                Inventory.TryGetValue(line.CommodityKey, out quantity);
                if (quantity + sign * line.Quantity < 0)
                {
                    return Errors.Economy.InsufficientFunds;
                }
            }
            foreach (var line in lines)
            {
                int quantity;
                Inventory.TryGetValue(line.CommodityKey, out quantity);
                Inventory[line.CommodityKey] = quantity + sign * line.Quantity;
            }
            return null;
        }

        /// <summary>
        /// Zips the files given (path inside the zip to bytes) as a content item.
        /// </summary>
        public void AddContent(string item, Dictionary<string, byte[]> files)
        {
            using (var buffer = new MemoryStream())
            {
                using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
                {
                    foreach (var file in files)
                    {
                        using (var entry = zip.CreateEntry(file.Key).Open())
                        {
                            entry.Write(file.Value, 0, file.Value.Length);
                        }
                    }
                }
                Content[item] = buffer.ToArray();
            }
        }

        /// <summary>
        /// Makes a content item of each folder under the given folder, its files zipped.
        /// </summary>
        public void AddContentFolders(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (var itemFolder in Directory.GetDirectories(folder))
            {
                AddContent(Path.GetFileName(itemFolder), Directory.GetFiles(itemFolder, "*", SearchOption.AllDirectories)
                    .ToDictionary(file => Path.GetRelativePath(itemFolder, file).Replace('\\', '/'), File.ReadAllBytes));
            }
        }
    }
}
