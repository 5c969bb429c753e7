// Stand-in for the Unity engine (not Unity itself): the input manager, the cursor, the screen and the
// quality levels. The host side (EngineHost) presses keys, buttons and mouse buttons and sets axes; a
// press or release shows in GetKeyDown/GetKeyUp during the next frame only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
    }

    public class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Press(string key) { if (held.Add(key)) down.Add(key); }
        internal static void Release(string key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); mousePosition = Vector3.zero; }

        static string Key(KeyCode key) => "key:" + key;
        static string Button(string name) => "button:" + name;
        static string Mouse(int button) => Key(KeyCode.Mouse0 + button);

        public static bool GetKey(KeyCode key) => held.Contains(Key(key));
        public static bool GetKeyDown(KeyCode key) => down.Contains(Key(key));
        public static bool GetKeyUp(KeyCode key) => up.Contains(Key(key));
        public static bool GetButton(string buttonName) => held.Contains(Button(buttonName));
        public static bool GetButtonDown(string buttonName) => down.Contains(Button(buttonName));
        public static bool GetButtonUp(string buttonName) => up.Contains(Button(buttonName));
        /// <summary>
        /// An axis never set gives 0 here; Unity throws for one not set up in the input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool anyKey => held.Any(k => k.StartsWith("key:"));
        public static Vector3 mousePosition { get; internal set; }

        internal static string KeyName(KeyCode key) => Key(key);
        internal static string ButtonName(string name) => Button(name);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed values that only the host changes; Unity reports the real window size.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    /// <summary>Quality levels by name (the host sets the list); the current level is an index into it.</summary>
    public sealed class QualitySettings
    {
        static string[] levels;
        static int current;

        static QualitySettings() => Reset();

        internal static void Reset() => SetLevels(new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }, 3);

        public static string[] names => levels.ToArray();
        public static int vSyncCount { get; set; } = 1;

        internal static void SetLevels(string[] names, int currentLevel)
        {
            levels = names.ToArray();
            current = currentLevel;
        }

        public static int GetQualityLevel() => current;

        public static void SetQualityLevel(int index) => current = Mathf.Clamp(index, 0, levels.Length - 1);
    }
}
