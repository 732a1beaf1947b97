using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// A simple caching mechanism stored in memory. 
	/// </summary>
	public static class LocalCache
	{
		/// <summary>
		/// Entries are never evicted by size; they leave only on expiry when read, on Remove, or on
		/// Flush/ShutDown.
		/// </summary>
		private static readonly Dictionary<CacheKey, CacheResult> Cache = new Dictionary<CacheKey, CacheResult>();
		private static readonly object Lock = new object();

		public static void ShutDown()
		{
			// Unlike the other members this clears without taking Lock.
			Cache.Clear();
		}

		/// <summary>
		/// Gets the value for key if present otherwise null.
		/// </summary>
		public static object Get([NotNull] CacheKey key)
		{
			if (key == null)
				throw new ArgumentNullException("key");

			CacheResult cacheResult = null;

			lock (Lock)
			{
				if (Cache.ContainsKey(key))
				{
					cacheResult = Cache[key];
				}
			}

			if (cacheResult == null)
			{
				return null;
			}

			// Expiry is checked lazily on read; an expired entry stays in memory until someone
			// asks for it, and Exists still reports it as present.
			if (cacheResult.ValidUntil.HasValue)
			{
				if (DateTime.UtcNow > cacheResult.ValidUntil.Value)
				{
					Remove(key);
					return null;
				}
			}

			return cacheResult.Object;
		}
        /// <summary>
        /// Gets the value for key if present otherwise null.
        /// </summary>
        public static T Get<T>([NotNull] CacheKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            object value = Get(key);
            // A stored value of a different type makes this cast throw InvalidCastException rather
            // than return default.
            return value != null ? (T)value : default(T);
        }

		/// <summary>
		/// Gets the value for key or uses creator to create a new one and caches it. This is generally the best way to use this type.
		/// </summary>
        public static T GetOrCreate<T>([NotNull] CacheKey key, [NotNull] Func<T> creator, [CanBeNull] TimeSpan? validFor = null)
	    {
            if (key == null)
                throw new ArgumentNullException("key");
            if (creator == null)
                throw new ArgumentNullException("creator");

	        object cached = Get(key);
	        // Presence is tested on the stored object, so value types are created and cached too.
	        T obj;
	        if (cached == null)
	            Set(key, obj = creator(), validFor);
	        else
	            obj = (T)cached;

	        return obj;
	    }

        /// <summary>
        /// Sets the specified key to the object provided. If null is passed, this is equivalent to calling Remove with the same key.
        /// </summary>
        public static void Set([NotNull] CacheKey key, [CanBeNull] object obj, [CanBeNull] TimeSpan? validFor = null)
		{
            if (key == null)
                throw new ArgumentNullException("key");
			// Null cannot be cached; storing null removes the key, so a null result always means
			// absent.
			if (obj == null)
			{
				Remove(key);
				return;
			}

			var cacheResult = new CacheResult(obj, validFor);

			lock (Lock)
			{
                Cache[key] = cacheResult;
			}
		}

        /// <summary>
        /// Removes the specified key from the cache.
        /// </summary>
        public static void Remove([NotNull] CacheKey key)
		{
            if (key == null)
                throw new ArgumentNullException("key");
			lock (Lock)
			{
				Cache.Remove(key);
			}
		}

		/// <summary>
		/// Called when memory pressure is intense, which means we should remove items from the cache
		/// </summary>
		public static void OnDidReceiveMemoryWarning()
		{
			Flush();
		}

		public static void Flush()
		{
			lock (Lock)
			{
				Cache.Clear();
			}
		}

	    public static bool Exists([NotNull] CacheKey key)
	    {
            if (key == null)
                throw new ArgumentNullException("key");
	        lock (Lock)
			{
				return Cache.ContainsKey(key);
			}
		}

		private class CacheResult
		{
			public object Object { get; }

            public DateTime? ValidUntil { get; }

		    public CacheResult(object obj, TimeSpan? validFor)
			{
				Object = obj;
				if (validFor.HasValue)
				{
					// Absolute UTC deadline fixed at insertion; e.g. a 5-minute validFor set at
					// 12:00 expires after 12:05.
					ValidUntil = DateTime.UtcNow.Add(validFor.Value);
				}
			}
		}
	}
}
