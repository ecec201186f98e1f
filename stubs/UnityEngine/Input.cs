// Stand-in for UnityEngine.Input and KeyCode: keys and buttons pressed through Host.PressKey are down
// during the next frame; axes are set through Host.SetAxis.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, Space = 32 }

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
        /// <summary>
        /// An unknown button or axis name gives false or 0 here; Unity throws an ArgumentException
        /// for input names that are not set up.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            return _Down.Contains(buttonName) || (_Buttons.TryGetValue(buttonName, out string k) && _Down.Contains(k));
        }
        public static float GetAxis(string axisName) { return _Axes.TryGetValue(axisName, out float v) ? v : 0f; }
    }
}
