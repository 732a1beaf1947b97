// Stand-in for the Unity engine's serialization of prefabs, ScriptableObjects and JsonUtility: the fields
// Unity serializes (public or [SerializeField]) are read from and written to plain JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using UnityEngine.Serialization;

namespace UnityEngine
{
    internal static class PrefabJson
    {
        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        private static bool _assembliesLoaded;

        /// <summary>A type by full or short name, in the program's assemblies (those beside it are loaded first).</summary>
        internal static Type FindType(string name)
        {
            if (TypeCache.TryGetValue(name, out Type t)) return t;
            if (!_assembliesLoaded)
            {
                _assembliesLoaded = true;
                foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    string file = Path.GetFileName(dll);
                    if (file.StartsWith("System.") || file.StartsWith("Microsoft.") || file.StartsWith("xunit")) continue;
                    try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); }
                    catch (Exception e) when (e is BadImageFormatException || e is FileLoadException || e is FileNotFoundException) { }
                }
            }
            // A full name first, in every assembly (a global class before another's class of that short name).
            Type[] all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
            }).ToArray();
            t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name);
            return TypeCache[name] = t;
        }

        private sealed class Context
        {
            public AssetFiles Files;
            public GameObject Root;
            public readonly List<Action> References = new List<Action>();
        }

        // ---- prefabs ----
        internal static GameObject ReadPrefab(string json, AssetFiles files)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var ctx = new Context { Files = files };
                var pending = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = ReadObject(doc.RootElement, null, ctx, pending);
                ctx.Root = root;
                foreach (var p in pending) Apply(p.Key, p.Value, ctx);
                foreach (Action resolve in ctx.References) resolve();
                FillPlaceholders(root);
                return root;
            }
        }

        private static GameObject ReadObject(JsonElement e, Transform parent, Context ctx, List<KeyValuePair<Component, JsonElement>> pending)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject";
            bool rect = e.TryGetProperty("rect", out JsonElement r) && r.ValueKind == JsonValueKind.True;
            GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (e.TryGetProperty("active", out JsonElement a) && a.ValueKind == JsonValueKind.False) go._activeSelf = false;
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null)
                    {
                        Debug.LogWarning("Prefab " + name + ": no component type " + typeName);
                        continue;
                    }
                    Component component = go.GetComponent(type) != null && typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
                    if (component == null) continue;
                    if (component is Behaviour b && c.TryGetProperty("enabled", out JsonElement en)) b.m_Enabled = en.GetBoolean();
                    if (c.TryGetProperty("fields", out JsonElement fields)) pending.Add(new KeyValuePair<Component, JsonElement>(component, fields.Clone()));
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray()) ReadObject(child, go.transform, ctx, pending);
            return go;
        }

        /// <summary>
        /// Gives each serialized reference of a prefab that no file filled an object to find: blank art,
        /// and for a component or GameObject a child named after the field that holds one.
        /// </summary>
        internal static void FillPlaceholders(GameObject root, int depth = 0)
        {
            foreach (GameObject go in root.SelfAndDescendants(true).ToArray())
                foreach (Component c in go.Live.Where(c => c is MonoBehaviour).ToArray())
                    foreach (FieldInfo f in Engine.SerializedFields(c.GetType()))
                    {
                        if (Object.IsAlive(f.GetValue(c) as Object)) continue;
                        Type t = f.FieldType;
                        // A serialized list or array that nothing filled is empty, as Unity serializes it, never null.
                        if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                        {
                            if (f.GetValue(c) == null) f.SetValue(c, t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t));
                        }
                        else if (Placeholders.IsArt(t)) f.SetValue(c, Placeholders.Create(t, f.Name));
                        // The engine's own components keep their empty references (a Toggle with no group).
                        else if (depth < 2 && c.GetType().Assembly != typeof(Object).Assembly
                                 && (t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)))
                        {
                            // Unity leaves an unfilled component or GameObject reference null, but
                            // this stub makes a child with a RectTransform and points the field at
                            // it. It goes at most two levels deep through placeholder
                            // MonoBehaviours.
                            var holder = new GameObject(f.Name, typeof(RectTransform));
                            holder.transform.SetParent(go.transform, false);
                            Component added = t == typeof(GameObject) ? null : holder.AddComponent(t);
                            f.SetValue(c, t == typeof(GameObject) ? (object)holder : added);
                            if (added is MonoBehaviour) FillPlaceholders(holder, depth + 1);
                        }
                    }
        }

        // ---- assets and JsonUtility ----
        internal static Object ReadAsset(string json, AssetFiles files)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                string typeName = doc.RootElement.GetProperty("type").GetString();
                Type type = FindType(typeName);
                if (type == null || !typeof(Object).IsAssignableFrom(type))
                {
                    Debug.LogWarning("Asset: no asset type " + typeName);
                    return null;
                }
                var asset = (Object)Activator.CreateInstance(type, true);
                var ctx = new Context { Files = files };
                if (doc.RootElement.TryGetProperty("fields", out JsonElement fields)) Apply(asset, fields, ctx);
                foreach (Action resolve in ctx.References) resolve();
                if (asset is ScriptableObject)
                {
                    Engine.CallIfPresent(asset, "Awake");
                    Engine.CallIfPresent(asset, "OnEnable");
                }
                return asset;
            }
        }

        internal static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Creates an instance even when the type derives from Object, whereas Unity's
            // JsonUtility.FromJson refuses such types and only FromJsonOverwrite accepts them.
            object target = typeof(Object).IsAssignableFrom(type) ? Activator.CreateInstance(type, true) : New(type);
            Overwrite(json, target);
            return target;
        }

        internal static void Overwrite(string json, object target)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                var ctx = new Context();
                Apply(target, doc.RootElement, ctx);
                foreach (Action resolve in ctx.References) resolve();
            }
        }

        private static object New(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            object o = RuntimeHelpers.GetUninitializedObject(type);
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            ctor?.Invoke(o, null);
            return o;
        }

        private static FieldInfo[] JsonFields(Type type)
        {
            // math structs keep their values in public fields
            return type.IsValueType && type.Namespace == "UnityEngine"
                ? type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                : Engine.SerializedFields(type);
        }

        private static void Apply(object target, JsonElement fields, Context ctx)
        {
            if (fields.ValueKind != JsonValueKind.Object) return;
            FieldInfo[] known = JsonFields(target.GetType());
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = known.FirstOrDefault(x => x.Name == p.Name)
                    ?? known.FirstOrDefault(x => x.GetCustomAttributes<FormerlySerializedAsAttribute>().Any(a => a.oldName == p.Name));
                if (f == null) continue;
                FieldInfo field = f;
                object value = Convert(p.Value, f.FieldType, ctx, v => field.SetValue(target, v));
                if (value != Deferred) f.SetValue(target, value);
                // A struct is copied in: once the references inside it resolve, it is copied in again.
                if (IsStruct(f.FieldType)) ctx.References.Add(() => field.SetValue(target, value));
            }
        }

        private static readonly object Deferred = new object();

        private static bool IsStruct(Type t) { return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t != typeof(decimal); }

        private static object Convert(JsonElement e, Type t, Context ctx, Action<object> setLater)
        {
            if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (typeof(Object).IsAssignableFrom(t))
            {
                string reference = e.GetString();
                ctx.References.Add(() => setLater(Resolve(reference, t, ctx)));
                return Deferred;
            }
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t.IsEnum)
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetInt32() != 0);
                string text = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
                return System.Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elementType = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                JsonElement[] items = e.ValueKind == JsonValueKind.Array ? e.EnumerateArray().ToArray() : new JsonElement[0];
                IList list = t.IsArray ? Array.CreateInstance(elementType, items.Length) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Length; i++)
                {
                    int index = i;
                    if (!t.IsArray) list.Add(elementType.IsValueType ? Activator.CreateInstance(elementType) : null);
                    object v = Convert(items[i], elementType, ctx, x => list[index] = x);
                    if (v != Deferred) list[i] = v;
                    if (IsStruct(elementType)) ctx.References.Add(() => list[index] = v);
                }
                return list;
            }
            object instance = New(t);
            if (instance is IList || instance is IDictionary) return instance;
            Apply(instance, e, ctx);
            return instance;
        }

        private static Object Resolve(string reference, Type t, Context ctx)
        {
            if (string.IsNullOrEmpty(reference)) return null;
            if (reference.StartsWith("#") && ctx.Root != null)
            {
                string path = reference.Substring(1);
                Transform found = path.Length == 0 ? ctx.Root.transform : ctx.Root.transform.Find(path);
                if (found == null) return null;
                if (t == typeof(GameObject) || t == typeof(Object)) return found.gameObject;
                return found.gameObject.GetComponent(t);
            }
            return ctx.Files?.Load(reference, t);
        }

        // ---- writing ----
        internal static string ToJson(object obj, bool pretty)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = pretty }))
                Write(w, obj, obj.GetType(), 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private static void Write(Utf8JsonWriter w, object value, Type t, int depth)
        {
            if (value == null)
            {
                if (t == typeof(string)) w.WriteStringValue("");
                else w.WriteNullValue();
                return;
            }
            switch (value)
            {
                case string s: w.WriteStringValue(s); return;
                case bool b: w.WriteBooleanValue(b); return;
                case Enum en: w.WriteNumberValue(System.Convert.ToInt64(en)); return;
                case float f: w.WriteNumberValue(f); return;
                case double d: w.WriteNumberValue(d); return;
                case IConvertible c when value.GetType().IsPrimitive: w.WriteNumberValue(c.ToDecimal(CultureInfo.InvariantCulture)); return;
                case Object o when depth > 0: w.WriteStartObject(); w.WriteNumber("instanceID", o.GetInstanceID()); w.WriteEndObject(); return;
                case IList list:
                    w.WriteStartArray();
                    foreach (object item in list) Write(w, item, item?.GetType() ?? typeof(object), depth + 1);
                    w.WriteEndArray();
                    return;
            }
            w.WriteStartObject();
            if (depth < 10)
                foreach (FieldInfo f in JsonFields(value.GetType()))
                {
                    w.WritePropertyName(f.Name);
                    Write(w, f.GetValue(value), f.FieldType, depth + 1);
                }
            w.WriteEndObject();
        }
    }
}
