// Stand-in for the Unity engine (not its code): the shared random number source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random r = new System.Random();

        public static void InitState(int seed) { r = new System.Random(seed); }

        public static float value => r.Next(0x1000001) / 16777216f;

        public static float Range(float min, float max) { return min + (max - min) * value; }
    }
}
