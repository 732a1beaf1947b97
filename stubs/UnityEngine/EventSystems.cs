// Stand-in for the Unity engine's UnityEngine.EventSystems: UIBehaviour, EventSystem, the pointer
// handler interfaces and PointerEventData. The player's input script is the pointer: a press hits the
// object it names, or the top raycast-target Graphic under its screen point, and the down, up, click and
// drag handlers are called up the hierarchy as Unity's input module calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour() { }
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
        protected virtual void OnRectTransformDimensionsChange() { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public class BaseEventData
    {
        private readonly EventSystem _eventSystem;

        public BaseEventData(EventSystem eventSystem) { _eventSystem = eventSystem; }

        public bool used { get; private set; }
        public void Use() { used = true; }
        public void Reset() { used = false; }
        public GameObject selectedObject
        {
            get { return _eventSystem != null ? _eventSystem.currentSelectedGameObject : null; }
            set { _eventSystem?.SetSelectedGameObject(value); }
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector3 worldPosition;
        public Vector2 screenPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public float clickTime { get; set; }
        public bool dragging { get; set; }
        public bool eligibleForClick { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        /// <summary>
        /// Both event cameras are always null in this stub, unlike Unity, where they come from the
        /// event camera of the raycaster module that produced the current or press raycast.
        /// </summary>
        public Camera enterEventCamera { get { return null; } }
        public Camera pressEventCamera { get { return null; } }
        public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> Systems = new List<EventSystem>();
        private GameObject _selected;

        /// <summary>
        /// Here current is the most recently enabled or assigned system, and assigning one that is
        /// not enabled still adds it; Unity instead moves an already registered system to the front
        /// of its list and ignores one it does not hold.
        /// </summary>
        public static EventSystem current
        {
            get { return Systems.Count > 0 ? Systems[Systems.Count - 1] : null; }
            set { if (value != null) { Systems.Remove(value); Systems.Add(value); } }
        }

        public int pixelDragThreshold { get; set; } = 10;
        public bool sendNavigationEvents { get; set; } = true;
        public GameObject firstSelectedGameObject { get; set; }
        public GameObject currentSelectedGameObject { get { return _selected; } }
        public bool alreadySelecting { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A nested select call is dropped silently here, while Unity logs an error when
            // selection is attempted while already selecting.
            if (alreadySelecting || ReferenceEquals(selected, _selected)) return;
            alreadySelecting = true;
            try
            {
                if (_selected != null) ExecuteEvents.Execute<IDeselectHandler>(_selected, h => h.OnDeselect(pointer));
                _selected = selected;
                if (_selected != null) ExecuteEvents.Execute<ISelectHandler>(_selected, h => h.OnSelect(pointer));
            }
            finally
            {
                alreadySelecting = false;
            }
        }

        public bool IsPointerOverGameObject() { return PointerInput.Over != null; }
        /// <summary>
        /// The pointer id is ignored in this stub, while Unity checks the given pointer through the
        /// current input module.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return IsPointerOverGameObject(); }

        protected override void OnEnable()
        {
            base.OnEnable();
            Systems.Add(this);
        }

        protected override void OnDisable()
        {
            Systems.Remove(this);
            base.OnDisable();
        }

        internal static void ResetAll() { Systems.Clear(); }
    }

    public abstract class BaseRaycaster : UIBehaviour { }

    public static class ExecuteEvents
    {
        private static IEnumerable<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
        {
            return go.Live.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>();
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return go != null && Handlers<T>(go).Any(); }

        public static bool Execute<T>(GameObject target, Action<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            T[] handlers = Handlers<T>(target).ToArray();
            foreach (T h in handlers)
            {
                try { functor(h); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Length > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, Action<T> functor) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            Execute(handler, functor);
            return handler;
        }
    }

    /// <summary>The pointer that the input script moves, as Unity's input module drives it.</summary>
    internal static class PointerInput
    {
        private static PointerEventData _data;
        internal static GameObject Over;

        internal static void Reset()
        {
            _data = null;
            Over = null;
            EventSystem.ResetAll();
        }

        /// <summary>The top raycast-target Graphic under a screen point, in drawing order.</summary>
        internal static GameObject Raycast(Vector2 screenPoint)
        {
            GameObject best = null;
            int bestOrder = int.MinValue;
            // Every root canvas is hit-tested here, with or without a raycaster component, whereas
            // Unity only hits Graphics on canvases that carry a GraphicRaycaster.
            foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>().Where(c => c.isRootCanvas))
            {
                canvas.DriveRootRect();
                Camera cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
                foreach (Graphic g in canvas.GetComponentsInChildren<Graphic>())
                {
                    if (!g.raycastTarget || !g.isActiveAndEnabled || !BlocksRaycasts(g.transform)) continue;
                    if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, screenPoint, cam)) continue;
                    if (canvas.sortingOrder >= bestOrder)
                    {
                        best = g.gameObject;
                        bestOrder = canvas.sortingOrder;
                    }
                }
            }
            return best;
        }

        private static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts) return false;
            }
            return true;
        }

        internal static void Down(Vector2 position, GameObject hit)
        {
            _data = new PointerEventData(EventSystem.current)
            {
                position = position, pressPosition = position, button = PointerEventData.InputButton.Left,
                eligibleForClick = true, clickCount = 1, clickTime = Time.unscaledTime,
                pointerCurrentRaycast = new RaycastResult { gameObject = hit, screenPosition = position },
            };
            _data.pointerPressRaycast = _data.pointerCurrentRaycast;
            Over = hit;
            _data.pointerEnter = hit;
            if (hit == null)
            {
                EventSystem.current?.SetSelectedGameObject(null);
                return;
            }
            GameObject press = ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(hit, h => h.OnPointerDown(_data))
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
            _data.pointerPress = press;
            _data.rawPointerPress = hit;
            // No IInitializePotentialDragHandler call is made here, unlike Unity's input module,
            // which sends it to the drag handler on press.
            _data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(hit);
            if (press != null && press.GetComponent<Selectable>() != null) EventSystem.current?.SetSelectedGameObject(press);
        }

        internal static void Move(Vector2 position)
        {
            if (_data == null) return;
            _data.delta = position - _data.position;
            _data.position = position;
            int threshold = EventSystem.current != null ? EventSystem.current.pixelDragThreshold : 10;
            if (_data.pointerDrag != null && !_data.dragging && (position - _data.pressPosition).magnitude >= threshold)
            {
                ExecuteEvents.Execute<IBeginDragHandler>(_data.pointerDrag, h => h.OnBeginDrag(_data));
                _data.dragging = true;
                _data.eligibleForClick = false;
            }
            if (_data.dragging) ExecuteEvents.Execute<IDragHandler>(_data.pointerDrag, h => h.OnDrag(_data));
        }

        internal static void Up(Vector2 position, GameObject hit)
        {
            if (_data == null) return;
            if (position != _data.position) Move(position);
            PointerEventData data = _data;
            ExecuteEvents.Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
            if (data.pointerPress != null && ReferenceEquals(data.pointerPress, clickHandler) && data.eligibleForClick)
                ExecuteEvents.Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
            // No drop event is sent in this stub, while Unity's input module sends IDropHandler up
            // the hierarchy under the pointer before ending a drag.
            if (data.dragging) ExecuteEvents.Execute<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
            _data = null;
            Over = null;
        }
    }
}
