// Stand-in for the FileBrowser IMGUI file picker (global namespace) that the level editor opens. It lists the
// real entries of its current directory (hiding names that match fileIgnorePattern) and returns a real path:
// the one handed to FileBrowser.Choose (by the player's --folder options or by a caller), chosen once the
// browser has gone to that path's folder and listed it, or none when FileBrowser.Cancel is called. A chosen
// folder is returned as a path ending in a separator, so its DirectoryName is the folder itself. A file is
// listed with the label the game's LevelPreviewer gives it (a level's id and objectives, and the size of its
// board's thumbnail), as the browser and the game's scripts share one assembly in the game.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.LevelLoadingProcess;
using System.Text.RegularExpressions;
using UnityEngine;

public class FileBrowser
{
    private static readonly Queue<string> PendingChoices = new Queue<string>();

    private static readonly MethodInfo Preview = EngineHost.FindType("LevelPreviewer")?.GetMethod("InfoLevel");

    private string _listed;

    public Texture2D fileTexture;
    public Texture2D directoryTexture;
    public Texture2D backTexture;
    public Texture2D driveTexture;
    public bool showSearch;
    public bool searchRecursively;
    public string fileIgnorePattern;
    public bool fileSaveLayout;

    public FileBrowser()
    {
        currentDirectory = Directory.GetCurrentDirectory();
    }

    public string currentDirectory { get; private set; }

    /// <summary>The chosen file (or folder), or null when the browser was cancelled.</summary>
    public FileInfo outputFile { get; private set; }

    /// <summary>Picks a path in the open file browser.</summary>
    public static void Choose(string path)
    {
        PendingChoices.Enqueue(path);
    }

    /// <summary>Closes the open file browser without a choice.</summary>
    public static void Cancel()
    {
        PendingChoices.Enqueue(null);
    }

    /// <summary>Shows the current directory; returns true once a path was chosen or the browser cancelled.</summary>
    public bool draw()
    {
        if (_listed != currentDirectory)
        {
            _listed = currentDirectory;
            Debug.Log("FileBrowser " + currentDirectory + ":\n" + string.Join("\n", List()));
        }
        if (PendingChoices.Count == 0)
        {
            return false;
        }

        string choice = PendingChoices.Peek();
        string path = choice == null ? null : Path.GetFullPath(Path.Combine(currentDirectory, choice));
        string folder = path == null || Directory.Exists(path) ? path : Path.GetDirectoryName(path);
        if (folder != null && Path.TrimEndingDirectorySeparator(folder) != Path.TrimEndingDirectorySeparator(currentDirectory))
        {
            // The user goes to the folder first: it is listed on the next frame, and the choice made there.
            currentDirectory = folder;
            return false;
        }
        PendingChoices.Dequeue();
        if (choice == null)
        {
            outputFile = null;
            return true;
        }
        if (Directory.Exists(path))
        {
            currentDirectory = path;
            outputFile = new FileInfo(Path.TrimEndingDirectorySeparator(path) + Path.DirectorySeparatorChar);
        }
        else
        {
            currentDirectory = Path.GetDirectoryName(path);
            outputFile = new FileInfo(path);
        }
        return true;
    }

    private IEnumerable<string> List()
    {
        if (!Directory.Exists(currentDirectory))
        {
            return Enumerable.Empty<string>();
        }
        Regex ignore = string.IsNullOrEmpty(fileIgnorePattern) ? null : new Regex(fileIgnorePattern);
        return Directory.GetDirectories(currentDirectory).Select(d => Path.GetFileName(d) + "/")
            .Concat(Directory.GetFiles(currentDirectory).Select(Path.GetFileName))
            .Where(name => ignore == null || !ignore.IsMatch(name))
            .OrderBy(name => name)
            .Select(name => name.EndsWith("/") ? name : Label(new FileInfo(Path.Combine(currentDirectory, name))));
    }

    private static string Label(FileInfo file)
    {
        if (!(Preview?.Invoke(null, new object[] { file }) is FileInformation info))
        {
            return file.Name;
        }
        Texture image = info.gc_.image;
        return info.gc_.text.Replace("\n", ", ") + (image != null ? " (thumbnail " + image.width + "x" + image.height + ")" : "");
    }
}
