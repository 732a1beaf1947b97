// Stand-in for the Unity engine's player loop: the life cycle calls (Awake, OnEnable, Start, Update,
// LateUpdate, OnGUI, OnDisable, OnDestroy, application callbacks) made by reflection as Unity makes them,
// coroutines, Invoke, Destroy at the end of the frame, Instantiate's copy, scenes built from the
// builders the host registers, and a frame loop with a fixed time step. EngineHost is the host's door.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// All state lives in Engine's static lists, which EngineHost and the UnityEngine classes reach
    /// through internal calls. Each Step advances the clocks and runs pending Start calls. It then
    /// runs Update, coroutines, Invoke, LateUpdate, OnGUI, end-of-frame coroutines, queued destroys
    /// and queued scene loads, in that order. Scene builders and Instantiate run between BeginDefer
    /// and EndDefer, so Awake and OnEnable come only after the whole tree and its copied fields
    /// exist. Objects created under AsAsset are never registered and get no life cycle, and Reset
    /// clears all of this state between tests.
    /// </summary>
    internal sealed class SceneData
    {
        private static int _nextHandle = 1;
        public readonly int handle = _nextHandle++;
        public string name;
        public int buildIndex = -1;
        public bool isLoaded;
    }

    /// <summary>The host's side of the stand-in: what the Unity player does (not Unity API).</summary>
    public static class EngineHost
    {
        /// <summary>Game seconds a frame lasts (fixed, so that runs repeat).</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>
        /// When set, Run waits so that frames keep pace with the clock (network replies take real time). Unset,
        /// frames run as fast as they can, but game time runs at most a second ahead of a reply awaited.
        /// </summary>
        public static bool PaceRealTime;

        /// <summary>Registers the builder that creates a scene's GameObjects when the scene is loaded.</summary>
        public static void RegisterScene(string sceneName, Action builder) { Engine.RegisterScene(sceneName, builder); }

        public static bool HasScene(string sceneName) { return Engine.Builders.ContainsKey(sceneName); }

        /// <summary>Loads a scene at once, as the player loads its first scene.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Engine.LoadSceneNow(sceneName, mode); }

        /// <summary>Runs one frame.</summary>
        public static void Step() { Engine.Step(); }

        /// <summary>Runs the given number of frames (as RunUntil counts them), or until Application.Quit.</summary>
        public static void Run(int frames) { RunUntil(() => false, frames); }

        public static void RunSeconds(float seconds) { Run(Mathf.CeilToInt(seconds / FrameTime)); }

        /// <summary>
        /// Runs frames until the condition holds; false if it did not within maxFrames (or the game quit). A frame
        /// that ends with a reply awaited (a web request in flight) is not counted, so that the frames allow for
        /// the real time replies take.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            var clock = Stopwatch.StartNew();
            for (int i = 0, counted = 0; counted < maxFrames && !Engine.QuitRequested; i++)
            {
                if (condition()) return true;
                Engine.Step();
                if (!Networking.WebRequestsInFlight.Waiting) counted++;
                if (PaceRealTime)
                {
                    double ahead = (i + 1) * FrameTime - clock.Elapsed.TotalSeconds;
                    if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
                }
            }
            return condition();
        }

        public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

        /// <summary>Quits as the player does: OnApplicationQuit, then every object is destroyed.</summary>
        public static void Quit() { Engine.Shutdown(); }

        /// <summary>Forgets every object, scene, builder and time (tests start from a clean engine).</summary>
        public static void Reset() { Engine.Reset(); }

        /// <summary>A type of the program's assemblies by its full or short name; null if it is not in the build.</summary>
        public static Type FindType(string name) { return PrefabJson.FindType(name); }

        /// <summary>
        /// Fills the serialized references of the behaviours under root that nothing set: blank art, and for a
        /// component or GameObject a child named after the field holding one (what a scene file would have given).
        /// </summary>
        public static void FillPlaceholders(GameObject root) { PrefabJson.FillPlaceholders(root); }

        /// <summary>
        /// Builds a prefab, as a scene's serialized references hold one: what build creates is an asset, in
        /// no scene and with no life cycle, and Instantiate makes its live copies.
        /// </summary>
        public static GameObject Prefab(Func<GameObject> build) { return Engine.AsAsset(build); }

        /// <summary>Feeds the input script: one line a touch, "frame action position-or-name-path".</summary>
        public static void SetInputScript(IEnumerable<string> lines) { InputScript.Load(lines); }
    }

    internal static class Engine
    {
        internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        private static readonly List<string> BuildOrder = new List<string>();

        private static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> Invokes = new List<InvokeEntry>();
        private static readonly List<MonoBehaviour> PendingStart = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> Deferred = new List<MonoBehaviour>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<Object, float>> TimedDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<KeyValuePair<AsyncOperation, Action>> PendingLoads = new List<KeyValuePair<AsyncOperation, Action>>();
        internal static readonly List<SceneData> Scenes = new List<SceneData>();

        private static SceneData _activeScene;
        private static SceneData _dontDestroyScene;
        private static SceneData _buildingScene;
        private static int _deferDepth;
        private static int _assetDepth;
        internal static bool QuitRequested;

        // ---- time ----
        internal static int FrameCount;
        internal static float GameTime;
        internal static float UnscaledTime;
        internal static float DeltaTime;
        internal static float TimeScale = 1f;

        internal static void Reset()
        {
            foreach (SceneData s in Scenes.ToArray()) UnloadSceneNow(s, false);
            Builders.Clear(); BuildOrder.Clear(); Objects.Clear(); Behaviours.Clear(); Coroutines.Clear(); Invokes.Clear();
            PendingStart.Clear(); Deferred.Clear(); DestroyQueue.Clear(); TimedDestroys.Clear(); PendingLoads.Clear(); Scenes.Clear();
            _activeScene = _dontDestroyScene = _buildingScene = null;
            _deferDepth = _assetDepth = 0;
            QuitRequested = false;
            FrameCount = 0; GameTime = UnscaledTime = DeltaTime = 0f; TimeScale = 1f;
            Random.InitState(0);
            InputScript.Load(new string[0]);
            Resources.Reset();
            SceneManager.ClearEvents();
            EventSystems.PointerInput.Reset();
        }

        // ---- registry ----
        internal static void Register(GameObject go)
        {
            if (_assetDepth > 0) return;
            go._scene = _buildingScene ?? ActiveScene;
            Objects.Add(go);
        }

        internal static SceneData ActiveScene
        {
            get
            {
                if (_activeScene == null)
                {
                    _activeScene = new SceneData { name = "", isLoaded = true };
                    Scenes.Add(_activeScene);
                }
                return _activeScene;
            }
            set { _activeScene = value; }
        }

        internal static IEnumerable<GameObject> LiveGameObjects() { return Objects.Where(Object.IsAlive).ToArray(); }

        /// <summary>Objects created inside are assets (prefabs): in no scene, with no life cycle.</summary>
        internal static T AsAsset<T>(Func<T> create)
        {
            _assetDepth++;
            try { return create(); }
            finally { _assetDepth--; }
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
                return LiveGameObjects().Where(g => g.activeInHierarchy);
            if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
                return LiveGameObjects().Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.Live).Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).Cast<Object>();
            return Enumerable.Empty<Object>();
        }

        internal static GameObject FindGameObject(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in LiveGameObjects().Where(g => g.transform._parent == null && g.activeInHierarchy))
            {
                if (parts.Length == 1)
                {
                    GameObject hit = root.SelfAndDescendants(false).FirstOrDefault(g => g.name == name);
                    if (hit != null) return hit;
                }
                else if (root.name == parts[0])
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        // ---- components and the life cycle ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform)) go.AttachTransform(new RectTransform());
                return go.transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
            if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add " + type.Name + " to " + go.name);
                return null;
            }
            return CreateComponent(go, type);
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = go;
            go._components.Add(c);
            if (c is Canvas canvas) canvas.DriveRootRect();
            if (c is MonoBehaviour mb && go._scene != null)
            {
                Behaviours.Add(mb);
                Sync(mb);
            }
            return c;
        }

        /// <summary>Brings a behaviour's Awake/OnEnable/OnDisable calls in line with its object's state.</summary>
        internal static void Sync(MonoBehaviour mb)
        {
            if (!Object.IsAlive(mb) || mb._gameObject == null || mb._gameObject._scene == null) return;
            if (_deferDepth > 0)
            {
                Deferred.Add(mb);
                return;
            }
            GameObject go = mb._gameObject;
            bool active = go.activeInHierarchy;
            if (active && !mb._awoken)
            {
                mb._awoken = true;
                CallIfPresent(mb, "Awake");
                if (!Object.IsAlive(mb)) return;
                active = go.activeInHierarchy;
            }
            bool shouldBeEnabled = active && mb.m_Enabled;
            if (shouldBeEnabled && !mb._onEnableCalled)
            {
                mb._onEnableCalled = true;
                if (!mb._started && !mb._startPending)
                {
                    mb._startPending = true;
                    PendingStart.Add(mb);
                }
                CallIfPresent(mb, "OnEnable");
            }
            else if (!shouldBeEnabled && mb._onEnableCalled)
            {
                mb._onEnableCalled = false;
                CallIfPresent(mb, "OnDisable");
            }
        }

        internal static void SyncTree(GameObject go)
        {
            if (go._scene == null && go.transform.root.gameObject._scene == null) return;
            foreach (GameObject g in go.SelfAndDescendants(true))
                foreach (MonoBehaviour mb in g._components.OfType<MonoBehaviour>().ToArray())
                    Sync(mb);
        }

        private static void BeginDefer() { _deferDepth++; }

        private static void EndDefer()
        {
            if (--_deferDepth > 0) return;
            MonoBehaviour[] pending = Deferred.Distinct().ToArray();
            Deferred.Clear();
            foreach (MonoBehaviour mb in pending) Sync(mb);
        }

        // ---- reflection calls ----
        private static readonly Dictionary<(Type, string, int), MethodInfo> MethodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (MethodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            MethodCache[key] = found;
            return found;
        }

        internal static object CallIfPresent(object target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static object Invoke(MonoBehaviour target, string name, object[] args)
        {
            if (FindMethod(target.GetType(), name, args.Length) == null)
            {
                Debug.LogError("Trying to call method " + target.GetType().Name + "." + name + " that does not exist");
                return null;
            }
            return CallIfPresent(target, name, args);
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Object.IsAlive(mb) && mb._gameObject._scene != null && mb._gameObject.activeInHierarchy)
                    CallIfPresent(mb, message, args);
        }

        internal static void SendMessage(GameObject[] targets, string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in targets)
                foreach (MonoBehaviour mb in go.Live.OfType<MonoBehaviour>().ToArray())
                {
                    object[] args = FindMethod(mb.GetType(), methodName, 1) != null ? new[] { value } : new object[0];
                    if (FindMethod(mb.GetType(), methodName, args.Length) == null) continue;
                    received = true;
                    CallIfPresent(mb, methodName, args);
                }
            if (!received && options == SendMessageOptions.RequireReceiver && targets.Length > 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine, methodName);
            Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in Coroutines.Where(c => ReferenceEquals(c._owner, owner) && match(c)).ToArray())
                Finish(co);
        }

        internal static void StopCoroutinesBelow(GameObject go)
        {
            var owners = new HashSet<GameObject>(go.SelfAndDescendants(true));
            foreach (Coroutine co in Coroutines.Where(c => owners.Contains(c._owner._gameObject)).ToArray()) Finish(co);
        }

        private static void Finish(Coroutine co)
        {
            co._finished = true;
            Coroutines.Remove(co);
        }

        /// <summary>Runs a coroutine until it yields something to wait for.</summary>
        private static void Advance(Coroutine co)
        {
            co._lastStepFrame = FrameCount;
            co._wait = null;
            while (!co._finished)
            {
                IEnumerator top = co._stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co._finished) return;
                if (!moved)
                {
                    co._stack.Pop();
                    if (co._stack.Count == 0) Finish(co);
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is Coroutine))
                {
                    co._stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds ws) co._resumeTime = GameTime + ws.m_Seconds;
                co._wait = current;
                return;
            }
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object wait = co._wait;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || co._lastStepFrame == FrameCount) return false;
            if (wait is WaitForSeconds) return GameTime >= co._resumeTime;
            if (wait is Coroutine other) return other._finished;
            if (wait is AsyncOperation op) return op.isDone;
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in Coroutines.ToArray())
            {
                if (co._finished) continue;
                if (!Object.IsAlive(co._owner) || !co._owner._gameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                if (Ready(co, endOfFrame)) Advance(co);
            }
        }

        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        internal static void ScheduleInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = GameTime + delay, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            Invokes.RemoveAll(i => ReferenceEquals(i.Owner, owner) && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return Invokes.Any(i => ReferenceEquals(i.Owner, owner) && (method == null || i.Method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in Invokes.ToArray())
            {
                if (!Object.IsAlive(e.Owner)) { Invokes.Remove(e); continue; }
                if (GameTime < e.Time || !e.Owner._gameObject.activeInHierarchy) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat;
                else Invokes.Remove(e);
                Invoke(e.Owner, e.Method, new object[0]);
            }
        }

        // ---- destroying ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (delay > 0f) TimedDestroys.Add(new KeyValuePair<Object, float>(obj, GameTime + delay));
            else if (!DestroyQueue.Contains(obj)) DestroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    GameObject[] tree = go.SelfAndDescendants(true).ToArray();
                    foreach (GameObject g in tree)
                        foreach (MonoBehaviour mb in g._components.OfType<MonoBehaviour>())
                            if (mb._onEnableCalled && Object.IsAlive(mb)) { mb._onEnableCalled = false; CallIfPresent(mb, "OnDisable"); }
                    foreach (GameObject g in tree)
                    {
                        foreach (Component c in g._components.ToArray()) DestroyComponent(c);
                        g._destroyed = true;
                        Objects.Remove(g);
                    }
                    if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb2 && mb2._onEnableCalled) { mb2._onEnableCalled = false; CallIfPresent(mb2, "OnDisable"); }
                    DestroyComponent(c);
                    c._gameObject._components.Remove(c);
                    break;
                default:
                    if (obj is ScriptableObject) CallIfPresent(obj, "OnDestroy");
                    obj._destroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutine(mb, _ => true);
                CancelInvoke(mb, null);
                if (mb._awoken && Object.IsAlive(mb)) CallIfPresent(mb, "OnDestroy");
                Behaviours.Remove(mb);
            }
            c._destroyed = true;
        }

        private static void RunDestroys()
        {
            foreach (var pair in TimedDestroys.ToArray())
                if (GameTime >= pair.Value)
                {
                    TimedDestroys.Remove(pair);
                    DestroyQueue.Add(pair.Key);
                }
            while (DestroyQueue.Count > 0)
            {
                Object obj = DestroyQueue[0];
                DestroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform._parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            if (_dontDestroyScene == null)
            {
                _dontDestroyScene = new SceneData { name = "DontDestroyOnLoad", isLoaded = true };
                Scenes.Add(_dontDestroyScene);
            }
            go._scene = _dontDestroyScene;
        }

        // ---- Instantiate ----
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placement)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            BeginDefer();
            try
            {
                GameObject root = CopyTree(source, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                if (parent != null) root.transform.SetParent(parent, worldPositionStays && placement == null);
                if (placement != null)
                {
                    root.transform.position = placement.Item1;
                    root.transform.rotation = placement.Item2;
                }
                return map[original];
            }
            finally
            {
                EndDefer();
            }
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyLocalFrom(source.transform);
            copy._activeSelf = source._activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            foreach (Component c in source.Live.Where(c => !(c is Transform)).ToArray())
                map[c] = CreateComponent(copy, c.GetType());
            foreach (Transform child in source.transform._children.ToArray())
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform._parent = copy.transform;
                copy.transform._children.Add(childCopy.transform);
            }
            return copy;
        }

        // The fields Unity serializes: public ones and [SerializeField] ones, not static, readonly or [NonSerialized].
        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (FieldCache.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            return FieldCache[type] = list.ToArray();
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in SerializedFields(source.GetType()))
            {
                object value = CloneValue(f.GetValue(source), map, depth);
                if (value != Skip) f.SetValue(target, value);
            }
        }

        private static readonly object Skip = new object();

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null array, List or [Serializable] class field stays null in the copy here,
            // whereas Unity's serializer gives the clone an empty array or list and a new instance
            // of the class.
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = value.GetType();
            // Every struct is copied as it stands here, whereas Unity serializes only built-in and
            // [Serializable] structs and leaves a field of any other struct type at its
            // constructor value in the clone.
            if (t.IsPrimitive || t.IsEnum || value is string || t.IsValueType) return value;
            if (depth > 7) return Skip;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    object v = CloneValue(array.GetValue(i), map, depth + 1);
                    copy.SetValue(v == Skip ? array.GetValue(i) : v, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    object v = CloneValue(item, map, depth + 1);
                    copy.Add(v == Skip ? item : v);
                }
                return copy;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) ctor.Invoke(copy, null);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return Skip;
        }

        // ---- scenes ----
        internal static void RegisterScene(string sceneName, Action builder)
        {
            if (!Builders.ContainsKey(sceneName)) BuildOrder.Add(sceneName);
            Builders[sceneName] = builder;
        }

        internal static string SceneNameOf(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < BuildOrder.Count ? BuildOrder[buildIndex] : null;
        }

        internal static AsyncOperation QueueSceneLoad(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            if (sceneName == null || !Builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            PendingLoads.Add(new KeyValuePair<AsyncOperation, Action>(op, () => LoadSceneNow(sceneName, mode)));
            return op;
        }

        internal static void LoadSceneNow(string sceneName, LoadSceneMode mode)
        {
            if (!Builders.TryGetValue(sceneName, out Action builder))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
                foreach (SceneData s in Scenes.Where(s => s != _dontDestroyScene).ToArray()) UnloadSceneNow(s, true);
            var scene = new SceneData { name = sceneName, buildIndex = BuildOrder.IndexOf(sceneName) };
            Scenes.Add(scene);
            if (mode == LoadSceneMode.Single || _activeScene == null) _activeScene = scene;
            BeginDefer();
            SceneData outer = _buildingScene;
            _buildingScene = scene;
            try
            {
                builder();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                _buildingScene = outer;
                EndDefer();
            }
            scene.isLoaded = true;
            SceneManager.RaiseSceneLoaded(new Scene(scene), mode);
        }

        internal static bool UnloadSceneNow(SceneData scene, bool raise)
        {
            if (scene == null || !Scenes.Contains(scene)) return false;
            foreach (GameObject go in Objects.Where(g => Object.IsAlive(g) && g._scene == scene && g.transform._parent == null).ToArray())
                DestroyNow(go);
            Scenes.Remove(scene);
            scene.isLoaded = false;
            if (_activeScene == scene) _activeScene = Scenes.FirstOrDefault(s => s != _dontDestroyScene);
            if (raise) SceneManager.RaiseSceneUnloaded(new Scene(scene));
            return true;
        }

        private static void RunSceneLoads()
        {
            foreach (var pending in PendingLoads.ToArray())
            {
                if (!pending.Key.allowSceneActivation) { pending.Key.progress = 0.9f; continue; }
                PendingLoads.Remove(pending);
                pending.Value();
                pending.Key.Complete();
            }
        }

        // ---- the frame ----
        internal static void Step()
        {
            Networking.WebRequestsInFlight.Hold(UnscaledTime + EngineHost.FrameTime);
            FrameCount++;
            DeltaTime = EngineHost.FrameTime * TimeScale;
            GameTime += DeltaTime;
            UnscaledTime += EngineHost.FrameTime;

            InputScript.BeginFrame(FrameCount);

            foreach (MonoBehaviour mb in PendingStart.ToArray())
            {
                PendingStart.Remove(mb);
                mb._startPending = false;
                if (!Object.IsAlive(mb) || !mb._onEnableCalled || mb._started) continue;
                mb._started = true;
                if (CallIfPresent(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, "Start");
            }
            // This runs exactly once a frame, whereas Unity runs its physics step once for each
            // fixed time step that fits in the frame's time, which can be zero or several times in
            // one frame.
            Physics2D.Simulate(); // the physics step: trigger contacts, before Update as in Unity
            // Step calls no FixedUpdate, and Update, LateUpdate and OnGUI each go out once a
            // frame; Unity calls FixedUpdate with each fixed time step and calls OnGUI once per
            // GUI event, several times a frame.
            CallAll("Update");
            RunCoroutines(false);
            RunInvokes();
            CallAll("LateUpdate");
            CallAll("OnGUI");
            RunCoroutines(true);
            RunDestroys();
            RunSceneLoads();
        }

        private static void CallAll(string method)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Object.IsAlive(mb) && mb._started && mb._onEnableCalled) CallIfPresent(mb, method);
        }

        internal static void Shutdown()
        {
            QuitRequested = true;
            Broadcast("OnApplicationQuit");
            foreach (GameObject go in LiveGameObjects().Where(g => g.transform._parent == null)) DestroyNow(go);
        }
    }
}
