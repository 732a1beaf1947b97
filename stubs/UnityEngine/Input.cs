// Stand-in for the Unity engine's Input (the device): touches, mouse buttons and keys come from the input
// script the player is given, one line a touch: "<frame> <action> <x> <y>" or "<frame> <action> <name/path>".
// Actions: click (down at the frame, up the next), down, move, up, key <KeyCode> (down, up the next
// frame), type <name/path> <text> (an InputField's text as typed, or the Dropdown's option of that text
// chosen). With no script there is no input.
// A press reaches the UI through the EventSystem's pointer (EventSystems.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public static class Input
    {
        internal static bool PointerHeld;
        internal static bool PointerDown;
        internal static bool PointerUp;
        internal static Vector2 PointerPosition;
        internal static Vector2 PointerDelta;
        internal static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static Vector3 mousePosition { get { return PointerPosition; } }
        /// <summary>
        /// Always zero, where Unity gives the device's accelerometer reading.
        /// </summary>
        public static Vector3 acceleration { get { return Vector3.zero; } }
        /// <summary>
        /// Always Portrait, where Unity reports the way the device is actually held.
        /// </summary>
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }

        /// <summary>
        /// There is at most one touch here, from the script's single pointer, where Unity counts
        /// every finger on the screen. The touch still counts on the frame it ends.
        /// </summary>
        public static int touchCount { get { return PointerHeld || PointerUp ? 1 : 0; } }
        public static Touch[] touches { get { return Enumerable.Range(0, touchCount).Select(GetTouch).ToArray(); } }

        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
            TouchPhase phase = PointerDown ? TouchPhase.Began : PointerUp ? TouchPhase.Ended
                : PointerDelta.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
            // fingerId is always 0 and tapCount always 1, where Unity's tapCount counts quick
            // repeated taps at one spot.
            return new Touch { fingerId = 0, position = PointerPosition, deltaPosition = PointerDelta, deltaTime = Time.deltaTime, tapCount = 1, phase = phase };
        }

        /// <summary>
        /// Only button 0 is ever pressed here, where Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && PointerHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && PointerDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && PointerUp; }

        public static bool GetKey(KeyCode key) { return KeysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
        /// <summary>
        /// A name no KeyCode matches gives KeyCode.None, and so false. Unity throws an
        /// ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
        public static bool anyKey { get { return KeysHeld.Count > 0 || PointerHeld; } }
        public static bool anyKeyDown { get { return KeysDown.Count > 0 || PointerDown; } }
        /// <summary>
        /// GetAxis and GetAxisRaw always give 0 and GetButtonDown is always false, where Unity
        /// reads the axes and buttons set up in the project's input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool GetButtonDown(string buttonName) { return false; }

        internal static KeyCode KeyFromName(string name)
        {
            if (name.Length == 1 && char.IsLetterOrDigit(name[0]))
                return char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : (KeyCode)char.ToLowerInvariant(name[0]);
            return Enum.TryParse(name.Replace(" ", ""), true, out KeyCode k) ? k : KeyCode.None;
        }
    }

    /// <summary>The player's input script, played frame by frame.</summary>
    internal static class InputScript
    {
        private sealed class Line
        {
            public int Frame;
            public string Action;
            public string[] Args;
            public string Text;
        }

        private static List<Line> _lines = new List<Line>();

        internal static void Load(IEnumerable<string> lines)
        {
            _lines = new List<Line>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || !int.TryParse(parts[0], out int frame))
                    throw new FormatException("Input script line \"" + line + "\": expected \"<frame> <action> ...\"");
                string rest = parts.Length > 2 ? parts[2] : "";
                string action = parts[1].ToLowerInvariant();
                _lines.Add(new Line { Frame = frame, Action = action, Text = rest, Args = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) });
                if (action == "click") _lines.Add(new Line { Frame = frame + 1, Action = "up", Text = rest, Args = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) });
                if (action == "key") _lines.Add(new Line { Frame = frame + 1, Action = "keyup", Text = rest, Args = new[] { rest } });
            }
            Input.PointerHeld = Input.PointerDown = Input.PointerUp = false;
            Input.KeysHeld.Clear(); Input.KeysDown.Clear(); Input.KeysUp.Clear();
        }

        internal static void BeginFrame(int frame)
        {
            if (Input.PointerUp) Input.PointerHeld = false;
            Input.PointerDown = Input.PointerUp = false;
            Input.PointerDelta = Vector2.zero;
            Input.KeysDown.Clear();
            Input.KeysUp.Clear();
            foreach (Line line in _lines.Where(l => l.Frame == frame).ToArray())
            {
                try
                {
                    Play(line);
                }
                catch (Exception e)
                {
                    Debug.LogError("Input script, frame " + frame + " " + line.Action + " " + line.Text + ": " + e.Message);
                }
            }
        }

        private static void Play(Line line)
        {
            switch (line.Action)
            {
                case "click":
                case "down":
                {
                    GameObject target = Target(line.Args, out Vector2 position);
                    Input.PointerDelta = position - Input.PointerPosition;
                    Input.PointerPosition = position;
                    Input.PointerHeld = Input.PointerDown = true;
                    PointerInput.Down(position, target ?? PointerInput.Raycast(position));
                    break;
                }
                case "move":
                {
                    Target(line.Args, out Vector2 position);
                    Input.PointerDelta = position - Input.PointerPosition;
                    Input.PointerPosition = position;
                    PointerInput.Move(position);
                    break;
                }
                case "up":
                {
                    GameObject target = Target(line.Args, out Vector2 position);
                    Input.PointerDelta = position - Input.PointerPosition;
                    Input.PointerPosition = position;
                    Input.PointerUp = true;
                    PointerInput.Up(position, target ?? PointerInput.Raycast(position));
                    break;
                }
                case "key":
                {
                    KeyCode key = Input.KeyFromName(line.Text);
                    Input.KeysDown.Add(key);
                    Input.KeysHeld.Add(key);
                    break;
                }
                case "keyup":
                {
                    KeyCode key = Input.KeyFromName(line.Text);
                    Input.KeysHeld.Remove(key);
                    Input.KeysUp.Add(key);
                    break;
                }
                case "type":
                {
                    string[] parts = line.Text.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                    GameObject target = FindByPath(parts[0]) ?? throw new ArgumentException("no object " + parts[0]);
                    UI.Dropdown dropdown = target.GetComponent<UI.Dropdown>();
                    if (dropdown != null)
                    {
                        int option = dropdown.options.FindIndex(o => o.text == (parts.Length > 1 ? parts[1] : ""));
                        dropdown.value = option >= 0 ? option : throw new ArgumentException(parts[0] + " has no option " + parts[1]);
                        break;
                    }
                    UI.InputField field = target.GetComponent<UI.InputField>() ?? throw new ArgumentException(parts[0] + " has no InputField");
                    field.Type(parts.Length > 1 ? parts[1] : "");
                    break;
                }
                default:
                    throw new FormatException("unknown action " + line.Action);
            }
        }

        /// <summary>"x y" is a screen point; anything else names an object by its path.</summary>
        private static GameObject Target(string[] args, out Vector2 position)
        {
            if (args.Length == 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                position = new Vector2(x, y);
                return null;
            }
            string path = string.Join(" ", args);
            GameObject target = FindByPath(path) ?? throw new ArgumentException("no active object " + path);
            position = ScreenPosition(target);
            return target;
        }

        internal static GameObject FindByPath(string path)
        {
            return GameObject.Find(path)
                ?? Engine.LiveGameObjects().Where(g => g.activeInHierarchy && g.transform.parent != null)
                    .Select(g => g.transform.Find(path)).FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.gameObject;
        }

        private static Vector2 ScreenPosition(GameObject target)
        {
            Canvas canvas = target.GetComponentInParent<Canvas>();
            canvas?.rootCanvas.DriveRootRect();
            if (canvas != null && (canvas.renderMode == RenderMode.ScreenSpaceOverlay || canvas.worldCamera == null))
                return target.transform.position;
            Camera cam = canvas != null ? canvas.worldCamera : Camera.main;
            return cam != null ? (Vector2)cam.WorldToScreenPoint(target.transform.position) : (Vector2)target.transform.position;
        }
    }
}
