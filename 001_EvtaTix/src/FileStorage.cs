using System.IO;
using EvtaTix.Utilities;
using Newtonsoft.Json;

/// <summary>
/// Files the game caches on the device (downloaded data, bundle versions), by full path. Reads
/// return null when the file is missing or unreadable.
/// </summary>
public static class FileStorage
{
    /// <summary>
    /// Strings are written as they are, other data as JSON; missing folders are created.
    /// </summary>
    public static void SaveDataToCache<T>(string path, T data)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, data is string ? data as string : JsonConvert.SerializeObject(data));
        }
        catch (IOException e)
        {
            DebugLog.LogError("Could not save cache file " + path + ": " + e.Message);
        }
    }

    public static string TryGetCachedData(string path)
    {
        try
        {
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
        catch (IOException)
        {
            return null;
        }
    }

    public static byte[] TryGetCachedBytes(string path)
    {
        try
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
        catch (IOException)
        {
            return null;
        }
    }

    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
