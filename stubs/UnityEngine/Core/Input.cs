// Stand-in for the Unity engine (not its code): keys, axes and mouse buttons as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), now = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !last.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && last.Contains(key); }
        /// <summary>
        /// An unknown axis reads 0 here, while Unity throws an ArgumentException for an axis not
        /// set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void ReleaseAll() { held.Clear(); now.Clear(); last.Clear(); axes.Clear(); }

        internal static void beginFrame()
        {
            last = now;
            now = new HashSet<KeyCode>(held);
        }
    }
}
