namespace TorneVik.Client.Services
{
    /// <summary>
    /// Used for keys stored in the cache.
    /// </summary>
    public sealed class CacheKey
    {
        /// <summary>
        /// Prefix that keeps the internal keys apart from the public ones built without a
        /// namespace.
        /// </summary>
        private const string AppNamespace = "TorneVik.Services";
        public string Key { get; }

        /// <summary>
        /// Yields "TorneVik.Services.User.0", distinct from the public user key "User.1".
        /// </summary>
        internal static readonly CacheKey UserKey = new CacheKey(AppNamespace, "User", 0);
        internal static readonly CacheKey AppDataId = new CacheKey(AppNamespace, "AppDataId", 0);

        internal CacheKey(string appNamespace, string key, int version)
        {
            // Example: ("TorneVik.Services", "AppDataId", 0) gives
            // "TorneVik.Services.AppDataId.0".
            Key = $"{appNamespace}.{key}.{version}";
        }

        public CacheKey(string key, int version)
        {
            // Example: ("Store", 1) gives "Store.1"; raising the version makes older cached
            // entries unreachable.
            Key = $"{key}.{version}";
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        /// <summary>
        /// Equality uses only the composed string, so separately built keys with equal text match.
        /// </summary>
        public override bool Equals(object obj)
        {
            CacheKey otherKey = obj as CacheKey;
            return otherKey != null && Key == otherKey.Key;
        }

        public override string ToString()
        {
            return Key;
        }
    }
}
