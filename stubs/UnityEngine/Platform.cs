// Stand-in for the Unity engine's platform services (UnityEngine.Time, Application, Debug, PlayerPrefs,
// Screen, SystemInfo, the legacy Profiler, AndroidJava*, immediate-mode GUI): Time reads the frame loop,
// Debug.Log* prints to standard output, PlayerPrefs persist to a file, and the application folders lie
// under GAME_DATA_DIR (default ./gamedata). The player runs as a Linux player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return Engine.GameTime; } }
        public static float deltaTime { get { return Engine.DeltaTime; } }
        public static float unscaledTime { get { return Engine.UnscaledTime; } }
        public static float unscaledDeltaTime { get { return EngineHost.FrameTime; } }
        /// <summary>
        /// No smoothing is done here, so this is the same value as deltaTime. Unity returns a
        /// smoothed value.
        /// </summary>
        public static float smoothDeltaTime { get { return Engine.DeltaTime; } }
        /// <summary>
        /// The setter drops the value, and the getter returns EngineHost.FrameTime. Unity stores
        /// the new fixed step and returns it.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineHost.FrameTime; } set { } }
        public static float realtimeSinceStartup { get { return Engine.UnscaledTime; } }
        public static float timeSinceLevelLoad { get { return Engine.GameTime; } }
        public static int frameCount { get { return Engine.FrameCount; } }
        public static float timeScale { get { return Engine.TimeScale; } set { Engine.TimeScale = value; } }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = Hugarian
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        /// <summary>The folder that holds the game's files: GAME_DATA_DIR, or ./gamedata.</summary>
        internal static string DataRoot
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                return Path.GetFullPath(string.IsNullOrEmpty(dir) ? "gamedata" : dir);
            }
        }

        private static string Folder(string name)
        {
            string path = Path.Combine(DataRoot, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The data folder's Data, holding the game's shipped data files (001_EvtaTix/Data, beside Resources)
        /// as a build copies them there; a file the game has since written there is kept.
        /// </summary>
        public static string dataPath
        {
            // Unity's getter only returns a path. Here each read creates the folder and walks the
            // shipped folder, copying every file not yet present, so every read costs disk work.
            get
            {
                string path = Folder("Data");
                string shipped = Path.Combine(Path.GetDirectoryName(AssetFiles.ResourcesRoot), "Data");
                if (Directory.Exists(shipped))
                {
                    foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
                    {
                        string target = Path.Combine(path, Path.GetRelativePath(shipped, file));
                        if (!File.Exists(target))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            File.Copy(file, target);
                        }
                    }
                }
                return path;
            }
        }
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        /// <summary>
        /// The data folder's StreamingAssets, holding the game's shipped ones (001_EvtaTix/StreamingAssets,
        /// beside Resources) as a build copies them there.
        /// </summary>
        public static string streamingAssetsPath
        {
            // Each read here copies every shipped file again and overwrites any copy the game has
            // changed. Unity's getter only returns a path.
            get
            {
                string path = Folder("StreamingAssets");
                string shipped = Path.Combine(Path.GetDirectoryName(AssetFiles.ResourcesRoot), "StreamingAssets");
                if (Directory.Exists(shipped))
                {
                    foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
                    {
                        string target = Path.Combine(path, Path.GetRelativePath(shipped, file));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                    }
                }
                return path;
            }
        }

        /// <summary>
        /// These are fixed values in this stub. Unity reports the real platform, version,
        /// identifier, language and network state.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static string version { get { return "1.0.0"; } }
        public static string unityVersion { get { return "2017.4.0f1"; } }
        public static string identifier { get { return "com.example.game"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        /// <summary>
        /// These only log their text. Unity opens the URL with the system's handler, and
        /// ExternalEval runs the script in the hosting web page.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void ExternalEval(string script) { Debug.Log("Application.ExternalEval: " + script); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        private static void Write(string prefix, object message)
        {
            Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context object is ignored here. Unity uses it to highlight that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void LogException(Exception exception, Object context) { Write("Exception: ", exception); }
        public static void LogAssertion(object message) { Write("Assert: ", message); }
        public static void Assert(bool condition) { if (!condition) Write("Assert: ", "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("Assert: ", message); }
        /// <summary>
        /// These draw nothing, and Break does not pause. In Unity the lines show in the Scene view
        /// and Break pauses the editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void Break() { }
    }

    /// <summary>Kept in GAME_DATA_DIR/PlayerPrefs.json, written on every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;
        private static string _loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.DataRoot, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (_values == null || _loadedFrom != path)
                {
                    _loadedFrom = path;
                    _values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        /// <summary>
        /// The file is rewritten on every set here. Unity keeps changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        private static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        private static string Get(string key, char kind)
        {
            return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == kind ? v.Substring(2) : null;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.DataRoot);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v != null ? int.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f');
            return v != null ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

    /// <summary>A portrait phone screen.</summary>
    public static class Screen
    {
        /// <summary>
        /// Width, height and orientation can be set here, and the size and dpi start as a fixed
        /// portrait phone. In Unity width and height are read-only, report the real screen, and
        /// change only through Screen.SetResolution.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get { return 326f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// These are fixed values in this stub. Unity reports the real device's memory, identifier,
        /// model and name.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceName { get { return "standin"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    /// <summary>The legacy UnityEngine.Profiler: the process's managed memory.</summary>
    public static class Profiler
    {
        /// <summary>
        /// These are measured from the .NET garbage collector and the process working set, clamped
        /// to uint.MaxValue. Unity's values come from its own memory accounting.
        /// </summary>
        public static uint GetMonoUsedSize() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
        public static uint GetMonoHeapSize() { return (uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue); }
        public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(GC.GetTotalAllocatedBytes(), uint.MaxValue); }
        public static uint GetTotalReservedMemory() { return (uint)Math.Min(Environment.WorkingSet, uint.MaxValue); }
    }

    /// <summary>Java calls exist only on Android; this player is no Android device.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(); }
        public void Call(string methodName, params object[] args) { }
        public T Get<T>(string fieldName) { return Result<T>(); }
        public T GetStatic<T>(string fieldName) { return Result<T>(); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(); }

        // No Java runs here: a Java object asked for is a plain one, any other value its default.
        private static T Result<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("java.lang.Object") : default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // ---- immediate-mode GUI: OnGUI is called once a frame after LateUpdate; the calls draw nothing (no renderer) ----
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIContent
    {
        public static GUIContent none { get { return new GUIContent(""); } }
        public string text;
        public Texture image;
        public string tooltip;

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, GUIContent content) { }
        /// <summary>
        /// This always returns false, so code waiting for a click never sees one. Unity returns
        /// true in the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, GUIContent content) { return false; }
        /// <summary>
        /// This returns the position unchanged, so the view never scrolls. Unity returns the
        /// position as moved by user input.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
