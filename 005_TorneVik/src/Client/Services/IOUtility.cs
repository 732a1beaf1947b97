/*
 * Resolves where the client stores files and turns URLs into stable folder names. The static
 * constructor sets PersistentDataPath once. On an Android device outside the editor, unless
 * TorneVikServices.ForceUnityPersistentDataPath is set, it asks the current Android activity for
 * its files directory through the Java bridge. Otherwise it uses Unity's persistentDataPath.
 * DirectoryPathForUrl joins the chosen root, an optional subdirectory and a keyed hash of the URL,
 * so the same URL always maps to the same folder.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Abstracts path logic in Unity, handling obscure path logic for different Unity platforms.
    /// </summary>
    public static class IOUtility
    {
        /// <summary>
        /// Shared keyed hasher behind GetDirectoryNameForUrl; its key fixes the URL-to-folder
        /// mapping, so a different key would send every URL to a new folder name.
        /// </summary>
        private static readonly HMACMD5 HashEncoder = new HMACMD5(Encoding.UTF8.GetBytes("HASH_KEY_PLACEHOLDER"));

        public static readonly string TemporaryCachePath = Application.temporaryCachePath;
        public static readonly string PersistentDataPath;

        static IOUtility()
        {
            // NOTE FOR DEBUGGING:
            // Android Files Location to find cached files
            // /mnt/sdcard/Android/data/<companyname.productname>/files
            // Android Files Location on device to find backup script files
            // /data/data/<Application Identifier>/files/

            bool shouldUseUnityPersistentDataPath = (Application.platform == RuntimePlatform.Android) && !Application.isEditor;

            // We need to use an obscure persistent path for Android devices because of this issue: 
            // http://forum.unity3d.com/threads/www-loadfromcachedorownload-404-resource-not-found-on-android.137314/
            if (shouldUseUnityPersistentDataPath && !TorneVikServices.ForceUnityPersistentDataPath)
            {
                const string unityBridgeClass = "com.unity3d.player.UnityPlayer";
                const string androidActivityNativeObject = "currentActivity";

                using (var unityJavaBridge = new AndroidJavaClass(unityBridgeClass))
                using (AndroidJavaObject androidApplicationContext = unityJavaBridge.GetStatic<AndroidJavaObject>(androidActivityNativeObject))
                {
                    // getFilesDir().getCanonicalPath() on the activity yields the app's internal
                    // files directory as an absolute path with links resolved.
                    PersistentDataPath = androidApplicationContext.Call<AndroidJavaObject>("getFilesDir").Call<String>("getCanonicalPath");
                    // Returning here skips the Unity default below, so the readonly field is
                    // assigned exactly once on either path.
                    return;
                }
            }

            PersistentDataPath = Application.persistentDataPath;
        }

        public static string FileUrlForPath(this string path)
        {
            return string.Concat("file:///", path);
        }

        public static string DirectoryPathForUrl(this string url, bool useTemporaryStorage = false, string subdirectory = null)
        {
            // Temporary storage may be cleared by the platform; the persistent root is the
            // default.
            string parentDirectory = useTemporaryStorage ? TemporaryCachePath : PersistentDataPath;

            // Builds the subdirectory path depending on the subdirectory and url parameters
            StringBuilder subdirectoryPath = new StringBuilder();
            subdirectoryPath.Append(parentDirectory);
            // Null or empty parts are skipped, so with neither subdirectory nor url the result is
            // just the root.
            if (!string.IsNullOrEmpty(subdirectory))
            {
                subdirectoryPath.Append(Path.DirectorySeparatorChar);
                subdirectoryPath.Append(subdirectory);
            }
            if (!string.IsNullOrEmpty(url))
            {
                subdirectoryPath.Append(Path.DirectorySeparatorChar);
                subdirectoryPath.Append(GetDirectoryNameForUrl(url));
            }

            return subdirectoryPath.ToString();
        }

        public static string GetDirectoryNameForUrl(string path)
        {
            // The 16-byte HMAC-MD5 digest comes from BitConverter as "AB-CD-..."; removing dashes
            // and lowering case gives 32 lowercase hex characters, safe as a folder name.
            return BitConverter.ToString(HashEncoder.ComputeHash(Encoding.UTF8.GetBytes(path))).Replace("-", "").ToLower();
        }

        public static bool DirectoryExistsAtPath(this string path)
        {
            return Directory.Exists(path);
        }

        public static bool FileExistsAtPath(this string path)
        {
            return File.Exists(path);
        }

        public static void DeleteDirectory(string path)
        {
            if (DirectoryExistsAtPath(path))
            {
                // Recursive delete; unlike FileUtility.DeleteDirectory, any failure throws to the
                // caller.
                Directory.Delete(path, true);
            }
        }
    }
}
