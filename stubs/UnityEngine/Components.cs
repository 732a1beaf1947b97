// Stand-in for the Unity engine's built-in components (renderers, Camera, Animator, Animation,
// AudioSource, Canvas, CanvasGroup, Light, colliders, ParticleSystem, MeshFilter) and Physics2D's point
// test: they keep their settings and draw, play and simulate nothing. Camera and RectTransformUtility
// convert points with real math; Physics2D.Raycast hits the 2D box colliders under a point, and the
// frame's physics step (Physics2D.Simulate) sends OnTriggerEnter2D when 2D trigger boxes come to overlap.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _materials;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// True here whenever the renderer is enabled and active in the hierarchy; Unity's
        /// isVisible is true only while some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// A zero-size box at the transform's position; Unity's bounds enclose the drawn mesh or
        /// sprite.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }

        private Material[] Materials
        {
            get { return _materials ?? (_materials = new[] { new Material(Shader.Find("Sprites/Default")) }); }
        }

        public Material sharedMaterial { get { return Materials[0]; } set { Materials[0] = value; } }
        public Material[] sharedMaterials { get { return Materials; } set { _materials = value; } }
        /// <summary>
        /// Gives the same material as sharedMaterial; Unity instead hands this renderer its own
        /// copy on first read, so here a change also reaches every renderer given the same
        /// material.
        /// </summary>
        public Material material
        {
            get { return Materials[0]; }
            set { Materials[0] = value; }
        }
        public Material[] materials { get { return Materials; } set { _materials = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        public override Bounds bounds
        {
            get
            {
                Vector3 size = m_Sprite != null ? m_Sprite.bounds.size : Vector3.zero;
                return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
            }
        }
    }

    public sealed class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public void Clear() { }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera[] cams = Object.FindObjectsOfType<Camera>();
                // Falls back to any camera when none is tagged MainCamera, unlike Unity, which
                // then gives null.
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }

        /// <summary>
        /// Always the same as main here; Unity's current is the camera rendering at that moment,
        /// and null outside rendering.
        /// </summary>
        public static Camera current { get { return main; } }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }

        public int pixelWidth { get { return Mathf.RoundToInt(Screen.width * rect.width); } }
        public int pixelHeight { get { return Mathf.RoundToInt(Screen.height * rect.height); } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

        // Half the view's height at a distance in front of the camera (the camera looks along +z).
        private float HalfHeight(float distance)
        {
            return orthographic ? orthographicSize : Math.Abs(distance) * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>
        /// The camera's rotation and scale are not used, unlike Unity, so a turned camera maps
        /// points as if it were unturned.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float h = HalfHeight(d.z);
            return new Vector3(d.x / (2f * h * aspect) + 0.5f, d.y / (2f * h) + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 0.5f) * 2f * h * aspect, c.y + (position.y - 0.5f) * 2f * h, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z); }

        public void Render() { }
    }

    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public int nameHash { get { return Animator.StringToHash(name); } }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal float m_Length;
        internal float m_NormalizedTime;

        public bool IsName(string name) { return Animator.StringToHash(name) == m_Name; }
        public int shortNameHash { get { return m_Name; } }
        public int fullPathHash { get { return m_Name; } }
        public float length { get { return m_Length; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    /// <summary>Holds its parameters and the state last played; no clips run.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
        private readonly List<AnimatorControllerParameter> _parameters = new List<AnimatorControllerParameter>();
        private readonly Dictionary<int, float> _layerWeights = new Dictionary<int, float>();
        private int _state;
        private float _stateStart;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return h;
            }
        }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        public int parameterCount { get { return _parameters.Count; } }
        /// <summary>
        /// Lists only the parameters set by name on this animator (the int overloads add none),
        /// unlike Unity, which lists the controller's parameters.
        /// </summary>
        public AnimatorControllerParameter[] parameters { get { return _parameters.ToArray(); } }
        public AnimatorControllerParameter GetParameter(int index) { return _parameters[index]; }

        private void Set(string name, AnimatorControllerParameterType type, object value)
        {
            if (!_parameters.Any(p => p.name == name)) _parameters.Add(new AnimatorControllerParameter { name = name, type = type });
            _values[StringToHash(name)] = value;
        }

        /// <summary>
        /// A trigger stays true until ResetTrigger or Rebind, unlike Unity, where a transition that
        /// uses it resets it.
        /// </summary>
        public void SetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, true); }
        public void SetTrigger(int id) { _values[id] = true; }
        public void ResetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, false); }
        public void ResetTrigger(int id) { _values[id] = false; }
        public void SetBool(string name, bool value) { Set(name, AnimatorControllerParameterType.Bool, value); }
        public void SetBool(int id, bool value) { _values[id] = value; }
        public bool GetBool(string name) { return _values.TryGetValue(StringToHash(name), out object v) && v is bool b && b; }
        public bool GetBool(int id) { return _values.TryGetValue(id, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }
        public void SetFloat(int id, float value) { _values[id] = value; }
        public float GetFloat(string name) { return _values.TryGetValue(StringToHash(name), out object v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetInteger(int id, int value) { _values[id] = value; }
        public int GetInteger(string name) { return _values.TryGetValue(StringToHash(name), out object v) && v is int i ? i : 0; }
        public void SetLayerWeight(int layerIndex, float weight) { _layerWeights[layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return _layerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f; }

        public void Play(string stateName) { Play(StringToHash(stateName)); }
        public void Play(string stateName, int layer) { Play(stateName); }
        /// <summary>
        /// layer and normalizedTime are ignored: the state restarts at the current time, unlike
        /// Unity, which starts it at the given point.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void Play(int stateNameHash) { _state = stateNameHash; _stateStart = Time.time; }
        /// <summary>
        /// Switches at once with no blend, unlike Unity's timed cross-fade.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName); }
        public void Rebind() { _values.Clear(); _state = 0; }
        public void Update(float deltaTime) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // length is always 1 and normalizedTime is the seconds since the last Play (since time
            // 0 when none ran), so a state played at 3 s reads 1.5 at 4.5 s; in Unity it is the
            // fraction of the state's own length.
            return new AnimatorStateInfo { m_Name = _state, m_Length = 1f, m_NormalizedTime = Time.time - _stateStart };
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length { get { return clip != null ? clip.length : 0f; } }
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>The legacy Animation component: holds clips; a play lasts its clip's length in game time.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> _states = new List<AnimationState>();
        private float _playingUntil = -1f;

        [SerializeField] private AnimationClip m_Animation;

        public AnimationClip clip { get { return m_Animation; } set { m_Animation = value; } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return Time.time < _playingUntil; } }

        public AnimationState this[string name] { get { return _states.FirstOrDefault(s => s.name == name); } }

        public void AddClip(AnimationClip clip, string newName) { _states.Add(new AnimationState { clip = clip, name = newName }); }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public int GetClipCount() { return _states.Count; }

        public bool Play() { return PlayClip(m_Animation); }
        public bool Play(string animation) { return PlayClip(GetClip(animation)); }

        private bool PlayClip(AnimationClip c)
        {
            if (c == null) return false;
            // wrapMode is not read: even a looping clip counts as playing for one length only,
            // unlike Unity, where it plays until stopped.
            _playingUntil = Time.time + c.length;
            return true;
        }

        public void Stop() { _playingUntil = -1f; }
        /// <summary>
        /// Stops every clip, not only the named one as in Unity.
        /// </summary>
        public void Stop(string name) { Stop(); }
        public void Sample() { }
        /// <summary>
        /// The name is ignored: true while any clip plays, unlike Unity, which checks the named
        /// one.
        /// </summary>
        public bool IsPlaying(string name) { return isPlaying; }
        public IEnumerator GetEnumerator() { return _states.GetEnumerator(); }
    }

    public sealed class AudioSource : Behaviour
    {
        private float _playStart = -1f;
        private bool _paused;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool mute { get; set; }
        public bool ignoreListenerPause { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public float time
        {
            // Time keeps running through Pause and is capped at the clip's length rather than
            // wrapping for a looping clip, unlike Unity, where pausing holds the time and a loop
            // starts over.
            get { return _playStart < 0f || clip == null ? 0f : Math.Min(Time.time - _playStart, clip.length); }
            set { _playStart = Time.time - value; }
        }

        public bool isPlaying
        {
            get { return _playStart >= 0f && !_paused && (loop || clip == null || Time.time - _playStart < clip.length); }
        }

        public void Play() { _playStart = Time.time; _paused = false; }
        /// <summary>
        /// Plays and times nothing here; Unity plays the clip over whatever this source is playing.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Pause() { _paused = true; }
        public void UnPause() { _paused = false; }
        public void Stop() { _playStart = -1f; _paused = false; }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is Canvas c) root = c;
                return root;
            }
        }

        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }

        /// <summary>A root screen-space canvas covers the screen, its corner at (0, 0), as Unity drives it.</summary>
        internal void DriveRootRect()
        {
            if (!isRootCanvas || renderMode == RenderMode.WorldSpace || !(transform is RectTransform rt)) return;
            rt.anchorMin = rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width, Screen.height) / scaleFactor;
            rt.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
    }

    public class Collider2D : Behaviour
    {
        [SerializeField] private bool m_IsTrigger;

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        public Vector2 offset { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = Vector2.one;

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        public override Bounds bounds
        {
            get
            {
                var box = new Bounds(transform.TransformPoint(offset - size / 2f), Vector3.zero);
                box.Encapsulate(transform.TransformPoint(offset + size / 2f));
                return box;
            }
        }

        internal override bool OverlapPoint(Vector2 point)
        {
            Vector3 local = transform.InverseTransformPoint(point);
            return Math.Abs(local.x - offset.x) <= size.x / 2f && Math.Abs(local.y - offset.y) <= size.y / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>A point test at the origin (the direction is not followed): the front-most enabled 2D collider there.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // distance is ignored as well as direction, unlike Unity, which hits colliders along
            // the ray up to that distance.
            Collider2D hit = Object.FindObjectsOfType<Collider2D>()
                .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(origin))
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            return new RaycastHit2D { collider = hit, point = origin };
        }

        private static HashSet<KeyValuePair<Collider2D, Collider2D>> _touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        /// <summary>
        /// The physics step's trigger contacts: two enabled 2D colliders, one of them a trigger, whose boxes have come
        /// to overlap (in x and y) since the last step each send OnTriggerEnter2D to the other's object. Nothing is
        /// pushed apart and no body is simulated.
        /// </summary>
        internal static void Simulate()
        {
            // Unlike Unity, no Rigidbody2D is needed for a contact, and only OnTriggerEnter2D is
            // sent, never OnTriggerStay2D or OnTriggerExit2D.
            Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
            Bounds[] boxes = Array.ConvertAll(all, c => c.bounds);
            var touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    Bounds p = boxes[i], q = boxes[j];
                    if (p.min.x > q.max.x || q.min.x > p.max.x || p.min.y > q.max.y || q.min.y > p.max.y) continue;
                    var pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    touching.Add(pair);
                    if (_touching.Contains(pair)) continue;
                    Engine.SendMessage(new[] { a.gameObject }, "OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                    Engine.SendMessage(new[] { b.gameObject }, "OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
                }
            _touching = touching;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
    }

    public sealed class Terrain : Behaviour { }

    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }

    /// <summary>Keeps its settings and play state; it emits no particles.</summary>
    public sealed class ParticleSystem : Component
    {
        private bool _playing;
        private bool _emitting;
        private Particle[] _particles = new Particle[0];

        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private float m_StartLifetime = 5f;
        [SerializeField] private int m_MaxParticles = 1000;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private ParticleSystemSimulationSpace m_SimulationSpace;
        [SerializeField] private Transform m_CustomSimulationSpace;
        [SerializeField] private bool m_EmissionEnabled = true;
        [SerializeField] private float m_RateOverTime = 10f;

        public float duration { get { return m_Duration; } }
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
        public bool isPlaying { get { return _playing; } }
        public bool isEmitting { get { return _emitting; } }
        public bool isStopped { get { return !_playing; } }
        /// <summary>
        /// Always false, unlike Unity, where Pause makes it true.
        /// </summary>
        public bool isPaused { get { return false; } }
        public int particleCount { get { return _particles.Length; } }
        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { _playing = _emitting = true; ForChildren(withChildren, p => p.Play(false)); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { _playing = _emitting = false; ForChildren(withChildren, p => p.Stop(false)); }
        /// <summary>
        /// Only clears isEmitting, so isPlaying stays true, unlike Unity, where a paused system
        /// reports isPaused and not isPlaying.
        /// </summary>
        public void Pause() { _emitting = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { _particles = new Particle[0]; ForChildren(withChildren, p => p.Clear(false)); }
        public void Simulate(float t) { }
        /// <summary>
        /// Adds no particles, unlike Unity, which emits count particles at once.
        /// </summary>
        public void Emit(int count) { }

        private void ForChildren(bool withChildren, Action<ParticleSystem> action)
        {
            if (!withChildren) return;
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
                if (!ReferenceEquals(p, this)) action(p);
        }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, _particles.Length);
            Array.Copy(_particles, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            _particles = particles.Take(Math.Min(size, m_MaxParticles)).ToArray();
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;
            internal MainModule(ParticleSystem system) { _system = system; }

            public float duration { get { return _system.m_Duration; } set { _system.m_Duration = value; } }
            public int maxParticles { get { return _system.m_MaxParticles; } set { _system.m_MaxParticles = value; } }
            public bool playOnAwake { get { return _system.m_PlayOnAwake; } set { _system.m_PlayOnAwake = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return _system.m_SimulationSpace; } set { _system.m_SimulationSpace = value; } }
            public Transform customSimulationSpace { get { return _system.m_CustomSimulationSpace; } set { _system.m_CustomSimulationSpace = value; } }
            public MinMaxCurve startLifetime { get { return _system.m_StartLifetime; } set { _system.m_StartLifetime = value.constant; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem _system;
            internal EmissionModule(ParticleSystem system) { _system = system; }

            public bool enabled { get { return _system.m_EmissionEnabled; } set { _system.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return _system.m_RateOverTime; } set { _system.m_RateOverTime = value.constant; } }
        }
    }

    public static class RectTransformUtility
    {
        private static Vector3 ToWorld(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (cam == null) return screenPoint;
            return cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
        }

        /// <summary>
        /// Always gives true here; Unity gives false when the screen point's ray misses the
        /// rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(ToWorld(rect, screenPoint, cam));
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = ToWorld(rect, screenPoint, cam);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local);
            return rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }

    /// <summary>UnityEngine.Social: the platform's sign-in service stand-in; sign-in is cancelled.</summary>
    public static class Social
    {
        private sealed class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get { return false; } }
            public string id { get { return "0"; } }
            public string userName { get { return ""; } }
            public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
            public void Authenticate(Action<bool, string> callback) { callback?.Invoke(false, "cancelled"); }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixerSnapshot : Object
    {
        /// <summary>
        /// Does nothing; Unity moves the mixer to this snapshot over timeToReach seconds.
        /// </summary>
        public void TransitionTo(float timeToReach) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum StencilOp { Keep = 0, Zero = 1, Replace = 2, IncrementSaturate = 3, DecrementSaturate = 4, Invert = 5, IncrementWrap = 6, DecrementWrap = 7 }
}

namespace UnityEngine.U2D { internal static class NamespaceHolder { } }

namespace UnityEngine.Assertions { internal static class NamespaceHolder { } }

namespace UnityEngine.UI.Extensions { internal static class NamespaceHolder { } }
