// Stand-in for the Unity engine's assets (Material, Shader, Texture2D, Sprite, Mesh, AudioClip,
// AnimationClip, RuntimeAnimatorController, TextAsset, AssetBundle) and their loading (Resources,
// AssetBundle, JsonUtility). Art keeps its settings and draws nothing; where the game asks for art that
// no file gives, a blank placeholder stands in. Resources.Load reads 001_EvtaTix/Resources/: text and
// .bytes files as TextAsset, "<name>.prefab.json" as a prefab and "<name>.asset.json" as a
// ScriptableObject (see AssetFiles below). An asset bundle is a zip of files laid out the same way.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly HashSet<string> GlobalKeywords = new HashSet<string>();
        private static readonly Dictionary<string, object> Globals = new Dictionary<string, object>();

        /// <summary>
        /// Any name gives a new Shader here, found or not, unlike Unity, which gives null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return name.GetHashCode(); }
        public static void EnableKeyword(string keyword) { GlobalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { GlobalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return GlobalKeywords.Contains(keyword); }
        public static void SetGlobalColor(string name, Color value) { Globals[name] = value; }
        public static void SetGlobalFloat(string name, float value) { Globals[name] = value; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        private readonly HashSet<string> _keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset
        {
            get { return Get("_MainTex_Offset", Vector2.zero); }
            set { _properties["_MainTex_Offset"] = value; }
        }
        public Vector2 mainTextureScale
        {
            get { return Get("_MainTex_Scale", Vector2.one); }
            set { _properties["_MainTex_Scale"] = value; }
        }

        private T Get<T>(string key, T fallback) { return _properties.TryGetValue(key, out object v) && v is T t ? t : fallback; }

        // No shader source is here: a material has every property the code asks for.
        public bool HasProperty(string name) { return true; }
        public void SetColor(string name, Color value) { _properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { _properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetInt(string name, int value) { _properties[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetVector(string name, Vector4 value) { _properties[name] = value; }
        public void SetTexture(string name, Texture value) { _properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void EnableKeyword(string keyword) { _keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { _keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return _keywords.Contains(keyword); }
        /// <summary>
        /// The shader's tags are never read: this overload gives defaultValue and the one below an
        /// empty string for any tag, unlike Unity, which gives the tag's value when the shader sets
        /// it.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return defaultValue; }
        public string GetTag(string tag, bool searchFallbacks) { return ""; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var p in mat._properties) _properties[p.Key] = p.Value;
            foreach (string k in mat._keywords) _keywords.Add(k);
            shader = mat.shader;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] _pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y) { return _pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { _pixels[Index(x, y)] = color; }
        public Color[] GetPixels() { return (Color[])_pixels.Clone(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, _pixels, Math.Min(colors.Length, _pixels.Length)); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    _pixels[Index(x + i, y + j)] = colors[j * blockWidth + i];
        }
        /// <summary>
        /// Both overloads upload nothing here, and pixel reads and writes all go to the array; in
        /// Unity, Apply is what makes pixel changes reach rendering.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Resize(int w, int h) { width = w; height = h; _pixels = new Color[w * h]; }

        private int Index(int x, int y) { return Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1); }

        /// <summary>Reads a PNG's size; the pixels stay blank (nothing is drawn).</summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted, and only its header's width and height are used; JPG data
            // gives false and leaves the texture unchanged, unlike Unity, which decodes both PNG
            // and JPG into pixels.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        /// <summary>
        /// The box is centred on the origin whatever the pivot, unlike Unity, where the sprite's
        /// bounds move with its pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
        /// <summary>
        /// Does nothing here, so bounds stays as last set; Unity computes it from the vertices.
        /// </summary>
        public void RecalculateBounds() { }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { _bytes = bytes; }

        public string text { get { return Encoding.UTF8.GetString(_bytes); } }
        public byte[] bytes { get { return _bytes; } }
        public override string ToString() { return text; }
    }

    /// <summary>Blank stand-ins for art that no file gives, so that the code finds an object.</summary>
    internal static class Placeholders
    {
        private static readonly Type[] ArtTypes =
        {
            typeof(Sprite), typeof(Texture), typeof(Material), typeof(Shader), typeof(Mesh), typeof(AudioClip),
            typeof(AnimationClip), typeof(RuntimeAnimatorController), typeof(Font), typeof(Audio.AudioMixerGroup),
            typeof(Audio.AudioMixerSnapshot), typeof(TMPro.TMP_FontAsset)
        };

        public static bool IsArt(Type t) { return ArtTypes.Any(a => a.IsAssignableFrom(t) && !t.IsAbstract); }

        public static Object Create(Type t, string name)
        {
            Object o;
            if (typeof(Sprite).IsAssignableFrom(t)) o = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            else if (t == typeof(Texture) || t == typeof(Texture2D)) o = new Texture2D(4, 4);
            else if (t == typeof(RenderTexture)) o = new RenderTexture(4, 4, 0);
            else if (t == typeof(Material)) o = new Material(Shader.Find("Sprites/Default"));
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }
    }

    /// <summary>
    /// Files stand for assets by their extension: ".prefab.json" a prefab, ".asset.json" a ScriptableObject
    /// (or another asset given as JSON), text files and ".bytes" TextAssets, images textures or sprites,
    /// sounds audio clips. Prefab JSON: {"name", "active", "rect" (a RectTransform), "components":
    /// [{"type", "enabled", "fields": {...}}], "children": [...]}. Asset JSON: {"type", "fields": {...}}.
    /// A reference to another asset is its path under the same root; "#Child/Path" in a prefab names
    /// an object inside it (the field's type picks the component).
    /// </summary>
    internal sealed class AssetFiles
    {
        private static readonly string[] TextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".yaml", ".html", ".htm", ".fnt" };
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".psd", ".tga" };
        private static readonly string[] SoundExtensions = { ".wav", ".ogg", ".mp3" };

        private readonly Dictionary<string, Func<byte[]>> _files;
        private readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public AssetFiles(Dictionary<string, Func<byte[]>> files) { _files = files; }

        public static AssetFiles FromDirectory(string root)
        {
            var files = new Dictionary<string, Func<byte[]>>(StringComparer.OrdinalIgnoreCase);
            if (root != null && Directory.Exists(root))
                foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
                {
                    if (f.EndsWith(".meta")) continue;
                    string path = f;
                    files[Path.GetRelativePath(root, f).Replace('\\', '/')] = () => File.ReadAllBytes(path);
                }
            return new AssetFiles(files);
        }

        public static AssetFiles FromZip(byte[] zip)
        {
            var files = new Dictionary<string, Func<byte[]>>(StringComparer.OrdinalIgnoreCase);
            using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in archive.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    var ms = new MemoryStream();
                    using (Stream s = e.Open()) s.CopyTo(ms);
                    byte[] bytes = ms.ToArray();
                    files[e.FullName] = () => bytes;
                }
            return new AssetFiles(files);
        }

        public IEnumerable<string> AssetPaths { get { return _files.Keys.Select(StripExtension).Distinct(); } }

        private static string StripExtension(string file)
        {
            foreach (string ext in new[] { ".prefab.json", ".asset.json" })
                if (file.EndsWith(ext, StringComparison.OrdinalIgnoreCase)) return file.Substring(0, file.Length - ext.Length);
            int dot = file.LastIndexOf('.');
            return dot > file.LastIndexOf('/') ? file.Substring(0, dot) : file;
        }

        private string FileFor(string assetPath)
        {
            return _files.Keys.FirstOrDefault(f => string.Equals(StripExtension(f), assetPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The asset at the path (no extension), or null; art of the asked type that no file gives is blank.</summary>
        public Object Load(string assetPath, Type type)
        {
            type = type ?? typeof(Object);
            string file = FileFor(assetPath);
            if (file == null)
                return Placeholders.IsArt(type) ? Cached(assetPath + ":" + type.Name, () => Placeholders.Create(type, Path.GetFileName(assetPath))) : null;
            Object asset = Cached(file, () => Read(file, assetPath, type));
            if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            if (asset is Texture2D texture && type == typeof(Sprite))
                return Cached(file + ":sprite", () => Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }

        private Object Cached(string key, Func<Object> create)
        {
            if (!_loaded.TryGetValue(key, out Object o) || !Object.IsAlive(o)) _loaded[key] = o = create();
            return o;
        }

        private Object Read(string file, string assetPath, Type type)
        {
            string name = Path.GetFileName(assetPath);
            byte[] bytes = _files[file]();
            string lower = file.ToLowerInvariant();
            Object asset;
            if (lower.EndsWith(".prefab.json")) asset = Engine.AsAsset(() => PrefabJson.ReadPrefab(Encoding.UTF8.GetString(bytes), this));
            else if (lower.EndsWith(".asset.json")) asset = PrefabJson.ReadAsset(Encoding.UTF8.GetString(bytes), this);
            else if (TextExtensions.Any(lower.EndsWith)) asset = new TextAsset(bytes);
            else if (ImageExtensions.Any(lower.EndsWith))
            {
                var tex = new Texture2D(4, 4);
                tex.LoadImage(bytes);
                asset = tex;
            }
            else if (SoundExtensions.Any(lower.EndsWith)) asset = new AudioClip();
            else asset = new TextAsset(bytes);
            if (asset != null) asset.name = name;
            return asset;
        }

        private static string _resourcesRoot;

        /// <summary>001_EvtaTix/Resources, found above the working folder or the program (or GAME_RESOURCES_DIR).</summary>
        internal static string ResourcesRoot
        {
            get
            {
                if (_resourcesRoot != null) return _resourcesRoot;
                string env = Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR");
                if (!string.IsNullOrEmpty(env)) return _resourcesRoot = env;
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        string candidate = Path.Combine(dir.FullName, "001_EvtaTix", "Resources");
                        if (Directory.Exists(Path.Combine(dir.FullName, "001_EvtaTix"))) return _resourcesRoot = candidate;
                    }
                return _resourcesRoot = Path.GetFullPath("Resources");
            }
        }
    }

    public static class Resources
    {
        private static AssetFiles _files;

        private static AssetFiles Files { get { return _files ?? (_files = AssetFiles.FromDirectory(AssetFiles.ResourcesRoot)); } }

        /// <summary>A new run loads the assets anew (an asset's OnEnable registers it with the run's objects).</summary>
        internal static void Reset() { _files = null; }

        public static Object Load(string path) { return Files.Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance) { return Files.Load(path, systemTypeInstance); }
        /// <summary>
        /// For art types such as Sprite, Texture, Material and AudioClip, a path with no file still
        /// gives a blank placeholder, unlike Unity, which gives null when no asset is at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return (T)Files.Load(path, typeof(T)); }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string prefix = path.TrimEnd('/');
            return Files.AssetPaths
                .Where(p => prefix.Length == 0 || p.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase) || string.Equals(p, prefix, StringComparison.OrdinalIgnoreCase))
                .Select(p => Files.Load(p, systemTypeInstance)).Where(o => o != null).ToArray();
        }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        /// <summary>
        /// Frees nothing, and the operation is already complete when returned, unlike Unity, which
        /// unloads assets that no object refers to.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
        /// <summary>
        /// Does nothing here; Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get { return allAssets.FirstOrDefault(); } }
        public Object[] allAssets { get; internal set; } = new Object[0];
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> Loaded = new List<AssetBundle>();
        private readonly AssetFiles _files;

        private AssetBundle(AssetFiles files) { _files = files; }

        /// <summary>The stand-in's bundles are zip files; anything else is not a bundle (null, as Unity gives).</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                var bundle = new AssetBundle(AssetFiles.FromZip(binary));
                Loaded.Add(bundle);
                return bundle;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("The AssetBundle could not be loaded: the data is not a bundle.");
                return null;
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = LoadFromMemory(File.ReadAllBytes(path));
            if (bundle != null) bundle.name = Path.GetFileNameWithoutExtension(path);
            return bundle;
        }

        /// <summary>
        /// Loads at once: the request is complete when returned, unlike Unity, which loads the
        /// bundle in the background.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
            request.Complete();
            return request;
        }

        private string PathOf(string assetName)
        {
            return _files.AssetPaths.FirstOrDefault(p => string.Equals(p, assetName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(p), assetName, StringComparison.OrdinalIgnoreCase));
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type) { string p = PathOf(name); return p == null ? null : _files.Load(p, type); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object[] LoadAllAssets() { return _files.AssetPaths.Select(p => _files.Load(p, typeof(Object))).Where(o => o != null).ToArray(); }

        private static AssetBundleRequest Done(Object[] assets)
        {
            var request = new AssetBundleRequest { allAssets = assets };
            request.Complete();
            return request;
        }

        public AssetBundleRequest LoadAssetAsync(string name) { Object o = LoadAsset(name); return Done(o != null ? new[] { o } : new Object[0]); }
        /// <summary>
        /// Gives only the main asset, unlike Unity, which also puts the asset's sub-assets in
        /// allAssets.
        /// </summary>
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) { return LoadAssetAsync(name); }
        public AssetBundleRequest LoadAllAssetsAsync() { return Done(LoadAllAssets()); }

        /// <summary>
        /// unloadAllLoadedObjects is ignored: assets already loaded from the bundle stay alive,
        /// unlike Unity, where true destroys them; the bundle only leaves the Loaded list and is
        /// marked destroyed.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            Loaded.Remove(this);
            _destroyed = true;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type) { return PrefabJson.FromJson(json, type); }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) { PrefabJson.Overwrite(json, objectToOverwrite); }
        public static string ToJson(object obj) { return PrefabJson.ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint) { return PrefabJson.ToJson(obj, prettyPrint); }
    }
}
