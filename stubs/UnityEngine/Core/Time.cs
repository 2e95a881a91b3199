// Stand-in for the Unity engine (not its code): frame time; each frame is 1/60 s scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal static bool inFixed;
        static float _deltaTime;

        public static float time { get; private set; }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : _deltaTime; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; } = 1 / 60f;
        public static int frameCount { get; private set; }

        internal static void advance()
        {
            frameCount++;
            unscaledDeltaTime = 1 / 60f;
            unscaledTime += unscaledDeltaTime;
            _deltaTime = unscaledDeltaTime * timeScale;
            time += _deltaTime;
        }

        internal static void reset()
        {
            time = unscaledTime = unscaledDeltaTime = _deltaTime = 0;
            frameCount = 0;
            timeScale = 1;
            inFixed = false;
        }
    }
}
