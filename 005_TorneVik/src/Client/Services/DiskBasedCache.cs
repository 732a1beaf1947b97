using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public static class DiskBasedCache
	{
		private const string CacheDirectory = "DiskBasedCacheDirectory";
		private static readonly ILogger Logger = LogManager.Instance.GetLogger();

		/// <summary>
		/// Memoizes built paths per key; not locked, so it assumes callers on a single thread.
		/// </summary>
		private static readonly Dictionary<CacheKey, string> _filePaths = new Dictionary<CacheKey, string>();

		/// <summary>
		/// Provides a way to double-bust caches that are already deployed without breaking compatibility with older versions
		/// </summary>
		public static string CacheVersionSuffix { get; set; }

        static DiskBasedCache()
	    {
            CacheVersionSuffix = string.Empty;
			// Creation failures are only logged; later reads and writes then fail and are logged
			// inside LocalStorage.
			if (TorneVikServices.IsFilePersistenceEnabled)
			{
				try
				{
					string path = Path.Combine(IOUtility.PersistentDataPath, CacheDirectory);
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
				}
				catch (Exception e)
				{
					Logger.ErrorException("Failed to initialize storage location for DiskBasedCache", e);
				}
			}
		}

		public static void ShutDown()
		{
			// Clears the memory layer only; files on disk are kept for the next session.
			_filePaths.Clear();
			LocalCache.ShutDown();
		}

		/// <summary>
		/// Synchronously gets the object indicated by key. Both the memory and disk caches are consulted. This method should be used wisely because it can cause a noticeable hiccup due to file access.
		/// </summary>
        public static T Get<T>([NotNull] CacheKey key)
            where T : new()
		{
            if (key == null)
                throw new ArgumentNullException("key");
            T value = LocalCache.Get<T>(key);

            // A disk hit is copied into memory without an expiry, so it stays until removed or
            // flushed.
            if (value == null && TorneVikServices.IsFilePersistenceEnabled)
			{
				value = LocalStorage.GetObject<T>(FilePath(key));
			    if (value != null)
			    {
			        LocalCache.Set(key, value);
			    }
			}
			return value;
		}

		/// <summary>
		/// Asynchronously gets the object indicated by key. Call back will always be executed, even if the value indicated by key isn't present.
		/// </summary>
        public static void GetAsync<T>([NotNull] CacheKey key, [NotNull] Action<T> callback)
            where T : new()
		{
		    if (key == null)
		        throw new ArgumentNullException("key");
		    if (callback == null)
		        throw new ArgumentNullException("callback");
            T value = LocalCache.Get<T>(key);

		    // A memory hit calls back synchronously on the caller's thread; a miss calls back
		    // after the background read completes.
		    if (value == null)
		    {
                if (TorneVikServices.IsFilePersistenceEnabled)
                {
                    LocalStorage.GetObjectAsync<T>(FilePath(key), data =>
                    {
                        if (data != null)
                        {
                            LocalCache.Set(key, data);
                        }
                        callback(data);
                    });
                }
                else
                {
                    // Without file persistence the callback still fires, with default(T), so
                    // callers always get an answer.
                    callback(default(T));
                }
		    }
		    else
		    {
		        callback(value);
		    }
		}

        /// <summary>
        /// Gets the value for key or uses creator to create a new one and caches it. This is generally the best way to use this type.
        /// </summary>
        public static T GetOrCreate<T>([NotNull] CacheKey key, [NotNull] Func<T> creator)
            where T : new()
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (creator == null)
                throw new ArgumentNullException("creator");

            T obj = Get<T>(key);
            // As in LocalCache, value types are never null here, so the creator is skipped for
            // them.
            if (obj == null)
                Set(key, obj = creator());

            return obj;
        }

        /// <summary>
        /// Gets the value for key or uses creator to create a new one and caches it. This method is meant to allow integration with delegates.
        /// </summary>
        public static void GetOrCreateAsync<T>([NotNull] CacheKey key, [NotNull] Func<T> creator, [NotNull] Action<T> callback)
            where T : new()
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (creator == null)
                throw new ArgumentNullException("creator");
            if (callback == null)
                throw new ArgumentNullException("callback");

            GetAsync<T>(key, t =>
            {
                if (t == null)
                {
                    t = creator();
                    Set(key, t);
                }
                callback(t);
            });
        }

        /// <summary>
        /// Gets the value for key or uses creator to create a new one and caches it. This method is meant to allow integration with Task
        /// </summary>
        public static void GetOrCreateAsync<T>([NotNull] CacheKey key, [NotNull] Func<IAsyncResult> creator, [NotNull] Action<T> callback)
            where T : new()
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (creator == null)
                throw new ArgumentNullException("creator");
            if (callback == null)
                throw new ArgumentNullException("callback");

            GetAsync<T>(key, t =>
            {
                if (t == null)
                {
                    // Delegate BeginInvoke runs the creator on a thread-pool thread and calls this
                    // callback there, so Set and callback here run off the main thread.
                    creator.BeginInvoke(ar =>
                    {
                        // The value is taken from the AsyncState of the IAsyncResult that the
                        // creator returns.
                        t = (T) creator.EndInvoke(ar).AsyncState;
                        Set(key, t);

                        callback(t);
                    }, null);
                }
                else
                {
                    callback(t);
                }
            });
        }

		/// <summary>
		/// Sets an object in the cache to a provided value. If null is provided for obj, Remove is called for the same key.
		/// </summary>
        public static void Set([NotNull] CacheKey key, [CanBeNull] object obj)
		{
            if (key == null)
                throw new ArgumentNullException("key");
			if (obj == null)
			{
				Remove(key);
				return;
			}

		    // Memory is updated immediately, but the disk write is queued, so a crash before it
		    // finishes loses only the file copy.
		    LocalCache.Set(key, obj);
		    if (TorneVikServices.IsFilePersistenceEnabled)
		    {
                LocalStorage.SaveObjectAsync(FilePath(key), obj, null);
            }
		}

		/// <summary>
		/// Removes the specified value from both the memory and disk caches.
		/// </summary>
        public static void Remove([NotNull] CacheKey key)
		{
            if (key == null)
                throw new ArgumentNullException("key");
            LocalCache.Remove(key);
			if (TorneVikServices.IsFilePersistenceEnabled)
			{
				// The file is deleted synchronously, and a save still queued for this key can
				// recreate it afterwards.
				LocalStorage.DeleteObject(FilePath(key));
			}
		}

		/// <summary>
		/// Removes all objects from the cache
		/// </summary>
		public static void Flush()
		{
			LocalCache.Flush();
			if (TorneVikServices.IsFilePersistenceEnabled)
			{
				string directory = Path.Combine(IOUtility.PersistentDataPath, CacheDirectory);
				// The directory is recreated at once so later saves do not fail for a missing
				// folder.
				IOUtility.DeleteDirectory(directory);
				Directory.CreateDirectory(directory);
			}
		}

		/// <summary>
		/// Intended for use by device-specific host code. Tells the cache that memory pressure is intense and that it should obey.
		/// </summary>
		public static void OnDidReceiveMemoryWarning()
		{
			// Only memory is dropped; everything is still retrievable from disk.
			LocalCache.Flush();
		}

        /// <summary>
        /// Checks for the existence of the specified object and returns the result. This is much faster than calling Get and comparing against null.
        /// </summary>
        public static bool Exists([NotNull] CacheKey key)
	    {
            if (key == null)
                throw new ArgumentNullException("key");
            // Memory is checked first, and an expired but unread memory entry also counts as
            // existing.
            if (LocalCache.Exists(key))
		    {
		        return true;
		    }
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                string path = FilePath(key);
                if (IOUtility.FileExistsAtPath(path))
                {
                    return true;
                }
            }
	        return false;
	    }

		//------ <Private> ------//

	    private static string FilePath(CacheKey key)
		{
			string result = null;
			if (TorneVikServices.IsFilePersistenceEnabled)
			{
				if (!_filePaths.TryGetValue(key, out result))
				{
					// Example: key "profile" with suffix "_v2" gives
					// <PersistentDataPath>/DiskBasedCacheDirectory/profile_v2.dat.
					result = _filePaths[key] = $"{IOUtility.PersistentDataPath}{Path.DirectorySeparatorChar}{CacheDirectory}{Path.DirectorySeparatorChar}{key.Key}{CacheVersionSuffix}.dat";
				}
			}
			else
			{
				// Without persistence an empty path is returned; every LocalStorage call using it
				// returns before touching the file system.
				result = string.Empty;
			}
			return result;
		}
	}
}
