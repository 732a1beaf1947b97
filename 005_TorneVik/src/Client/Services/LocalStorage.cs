/*
 * Reads, writes and deletes files at given paths, turning objects into bytes with the shared
 * ISerializer and streaming the bytes through a wrapping stream type. Asynchronous methods hand
 * file work to a BackgroundWork component through ScheduleBackgroundWork, with a second delegate
 * that passes the result or completion to the caller. Values made by the first delegate reach the
 * second through captured locals. Initialize must run before any method that schedules work, and
 * ShutDown hands the component its completion action. When file persistence is disabled, most
 * methods skip the disk and report an empty result at once.
 */
using System;
using System.IO;
using JetBrains.Annotations;
using UnityEngine;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public static class LocalStorage
    {
        private static readonly TorneVik.Common.ILogger Logger = LogManager.Instance.GetLogger();
        private static readonly ISerializer Serializer = CommonServiceFactory.GetService<ISerializer>();

        /// <summary>
        /// Set by Initialize and cleared by ShutDown; IsWriting and all four asynchronous methods
        /// go through it.
        /// </summary>
        private static BackgroundWork _backgroundWork;

        /// <summary>
        /// Called from the device-specific code as the first operation of the application's lifecycle.
        /// </summary>
        internal static void Initialize(MonoBehaviour host)
        {
            // The component is added to the host's game object, so it exists only as long as that
            // object does.
            _backgroundWork = host.gameObject.AddComponent<BackgroundWork>();
        }

        /// <summary>
        /// Reports the background component's HasWorkRemaining, so scheduled reads and deletes
        /// count here as well as writes.
        /// </summary>
        public static bool IsWriting => _backgroundWork.HasWorkRemaining;

        public static void SaveObjectAsync([NotNull] string filePath, [CanBeNull] object obj, [CanBeNull] Action callback = null)
        {
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                // Serialization runs on the calling thread before scheduling, so the bytes reflect
                // obj as it is at this call and later changes to it are not written; a serializer
                // exception reaches the caller rather than the log.
                byte[] bytes = Serializer.Serialize(obj);
                _backgroundWork.ScheduleBackgroundWork(() =>
                {
                    try
                    {
                        using (var stream = ObfuscatedFileStream.Write(filePath))
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed write is logged and swallowed here, so the work delegate
                        // returns normally and nothing passes the error on to the callback.
                        Logger.Error(string.Format("Error writing {0} to LocalStorage with Serializer {1} at {2}: ", obj, Serializer, filePath) + e);
                    }
                }, () =>
                {
                    callback?.Invoke();
                });
            }
            else
            {
                // With persistence off nothing is written, but the callback is still invoked
                // before this method returns.
                callback?.Invoke();
            }
        }

        public static void SaveDataAsync([NotNull] string filePath, [CanBeNull] byte[] bytes, [CanBeNull] Action callback)
        {
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                // An empty path is rejected with ArgumentNullException too, and the check runs
                // only when persistence is on.
                if (string.IsNullOrEmpty(filePath))
                    throw new ArgumentNullException("filePath");
                if (bytes == null)
                {
                    // A null byte array means delete: the file is removed by the scheduled work
                    // and the callback is invoked as it would be for a write.
                    _backgroundWork.ScheduleBackgroundWork(() =>
                    {
                        DeleteObject(filePath);
                    }, () =>
                    {
                        callback?.Invoke();
                    });
                    return;
                }
                // A copy is taken now and written, so changes the caller makes to its array after
                // this call are not written.
                byte[] tempBytes = new byte[bytes.Length];
                System.Buffer.BlockCopy(bytes, 0, tempBytes, 0, bytes.Length);
                _backgroundWork.ScheduleBackgroundWork(() =>
                {
                    try
                    {
                        using (var stream = ObfuscatedFileStream.Write(filePath))
                        {
                            stream.Write(tempBytes, 0, tempBytes.Length);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error(string.Format("Error writing bytes to LocalStorage at {0}: ", filePath) + e);
                    }
                }, () =>
                {
                    callback?.Invoke();
                });
            }
            else
            {
                callback?.Invoke();
            }
        }

        public static void GetObjectAsync<T>([NotNull] string filePath, [CanBeNull] Action<T> callback)
            where T : new()
        {
            // obj is captured by both delegates: the work delegate assigns it and the completion
            // delegate passes it on. There is no persistence check here because GetObject makes
            // it, so the callback gets default(T) for a missing or unreadable file or with
            // persistence off.
            T obj = default(T);
            _backgroundWork.ScheduleBackgroundWork(() =>
            {
                obj = GetObject<T>(filePath);
            }, () =>
            {
                callback?.Invoke(obj);
            });
        }

        public static void GetDataAsync([NotNull] string filePath, [NotNull] Action<byte[]> callback)
        {
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                if (string.IsNullOrEmpty(filePath))
                    throw new ArgumentNullException("filePath");
                // result stays null when the file does not exist or reading throws, so the
                // callback receives null in those cases.
                byte[] result = null;
                _backgroundWork.ScheduleBackgroundWork(() =>
                {
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            using (var stream = ObfuscatedFileStream.Read(filePath))
                            {
                                result = new byte[stream.Length];
                                stream.Read(result, 0, result.Length);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException("Failed to get object for filePath " + filePath, e);
                    }
                },() =>
                {
                    callback(result);
                });
            }
            else
            {
                // With persistence off the callback gets null before this method returns.
                callback(null);
            }
        }

        /// <summary>
        /// Synchronous read, also called inside GetObjectAsync's work delegate. A missing file, a
        /// read or deserialization error, or disabled persistence all give default(T); errors are
        /// logged, not thrown, but a null or empty path throws when persistence is on.
        /// </summary>
        public static T GetObject<T>([NotNull] string filePath)
            where T : new()
        {
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                if (string.IsNullOrEmpty(filePath))
                    throw new ArgumentNullException("filePath");
                try
                {
                    if (File.Exists(filePath))
                    {
                        using (var stream = ObfuscatedFileStream.Read(filePath))
                        {
                            return Serializer.Deserialize<T>(stream);
                        }
                    }
                    return default(T);
                }
                catch (Exception e)
                {
                    Logger.ErrorException("Failed to get object for filePath " + filePath, e);
                    return default(T);
                }
            }
            return default(T);
        }

        /// <summary>
        /// A missing file is not an error, and delete failures are logged and swallowed;
        /// SaveDataAsync also calls this from its work delegate.
        /// </summary>
        public static void DeleteObject([NotNull] string filePath)
        {
            if (TorneVikServices.IsFilePersistenceEnabled)
            {
                if (string.IsNullOrEmpty(filePath))
                    throw new ArgumentNullException("filePath");
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException("Failed to delete object at filePath " + filePath, e);
                }
            }
        }

        public static void ShutDown(Action onComplete)
        {
            if (_backgroundWork != null)
            {
                // The field is cleared before the component is told to shut down, so a repeated
                // ShutDown call finds null and does nothing.
                BackgroundWork backgroundWork = _backgroundWork;
                _backgroundWork = null;
                backgroundWork.ShutDown(onComplete);
            }
        }
    }
}
