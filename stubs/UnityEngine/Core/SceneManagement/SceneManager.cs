// Stand-in for the Unity engine (not its code): scene loading, done by the engine at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.requestScene(sceneName); }
    }
}
