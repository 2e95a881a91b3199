// Stand-in for the Unity engine (not its code): immediate-mode GUI layout, kept as text a host reads and clicks.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class GUILayout
    {
        // What the current OnGUI pass showed, in call order: labels as their text, buttons as "[text]".
        public static List<string> shown = new List<string>();
        static List<string> clicks = new List<string>();

        [ModuleInitializer]
        internal static void Init() { Engine.onBeforeGUI += () => shown.Clear(); }

        // For a host: the next Button(text) returns true once.
        public static void Click(string text) { clicks.Add(text); }

        public static void Label(string text) { shown.Add(text); }
        public static bool Button(string text)
        {
            shown.Add("[" + text + "]");
            return clicks.Remove(text);
        }
        public static void Space(float pixels) { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }
}
