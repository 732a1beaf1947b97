namespace TorneVik.Client.Services
{
    /// <summary>
    /// Type-safe cache keys
    /// </summary>
    public static class CacheKeys
    {
        /// <summary>
        /// The version suffix is part of the key text; bump it when the cached shape changes so old
        /// entries are ignored.
        /// </summary>
        public static readonly CacheKey UserKey = new CacheKey("User", 1);
        public static readonly CacheKey InventoryKey = new CacheKey("Inventory", 1);
        public static readonly CacheKey AchievementKey = new CacheKey("Achievement", 1);
        public static readonly CacheKey Store = new CacheKey("Store", 1);
        /// <summary>
        /// At version 2, entries stored under "CommodityManifest.1" are no longer found.
        /// </summary>
        public static readonly CacheKey CommodityManifestKey = new CacheKey("CommodityManifest", 2);

        /// <summary>
        /// Versioned separately from the manifest it describes.
        /// </summary>
        public static readonly CacheKey CommodityManifestVersionKey = new CacheKey("CommodityManifestVersion", 1);

        public static readonly CacheKey Messages = new CacheKey("Messages", 1);

        public static readonly CacheKey FacebookAccessToken = new CacheKey("FacebookAccessToken", 1);

        public static readonly CacheKey FeatureManifestResponseKey = new CacheKey("FeatureManifestResponse", 1);
    }
}
