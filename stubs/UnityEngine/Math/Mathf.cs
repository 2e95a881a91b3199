// Stand-in for the Unity engine (not its code): float maths helpers.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Infinity = float.PositiveInfinity;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }

        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }

        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float InverseLerp(float a, float b, float v) { return a != b ? Clamp01((v - a) / (b - a)) : 0f; }

        // "(1.0, 2.0)" for the value types' ToString; a value that rounds to zero shows no minus sign.
        internal static string join(string format, params float[] v)
        {
            var s = new string[v.Length];
            for (int i = 0; i < v.Length; i++)
            {
                s[i] = v[i].ToString(format, CultureInfo.InvariantCulture);
                if (s[i].TrimStart('-').Trim('0', '.') == "") s[i] = s[i].TrimStart('-');
            }
            return "(" + string.Join(", ", s) + ")";
        }
    }
}
