// Stand-in for UnityEngine.Input and KeyCode: keys and buttons pressed through Host.PressKey are down
// during the next frame; axes are set through Host.SetAxis.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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
        // The default input manager's buttons and the key each one is bound to.
        static readonly Dictionary<string, string> _Buttons = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Jump", "Space" }, { "Fire1", "Mouse0" }, { "Fire2", "Mouse1" }, { "Fire3", "Mouse2" },
            { "Submit", "Return" }, { "Cancel", "Escape" },
        };
        static HashSet<string> _Queued = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static HashSet<string> _Down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, float> _Axes = new Dictionary<string, float>();

        internal static void Press(string name) { _Queued.Add(name); }
        internal static void SetAxis(string name, float value) { _Axes[name] = value; }
        internal static void BeginFrame() { _Down = _Queued; _Queued = new HashSet<string>(StringComparer.OrdinalIgnoreCase); }
        internal static void EndFrame() { _Down.Clear(); }
        internal static void Clear() { _Queued.Clear(); _Down.Clear(); _Axes.Clear(); }

        static bool KeyDown(string key)
        {
            if (_Down.Contains(key)) return true;
            foreach (string b in _Down) if (_Buttons.TryGetValue(b, out string k) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
        public static bool GetKeyDown(KeyCode key) { return KeyDown(key.ToString()); }
        public static bool GetKeyDown(string name) { return KeyDown(name); }
        public static bool GetKey(KeyCode key) { return KeyDown(key.ToString()); }
        public static bool GetKey(string name) { return KeyDown(name); }
        public static bool GetButtonDown(string buttonName)
        {
            return _Down.Contains(buttonName) || (_Buttons.TryGetValue(buttonName, out string k) && _Down.Contains(k));
        }
        public static float GetAxis(string axisName) { return _Axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }
}
