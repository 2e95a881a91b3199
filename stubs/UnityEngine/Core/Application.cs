// Stand-in for the Unity engine (not its code): folders, the loaded scene's name and quitting.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static string streamingAssetsPath { get; } = Path.Combine(dataPath, "StreamingAssets");
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static bool quitRequested { get; set; }

        public static void Quit() { quitRequested = true; }

        /// <summary>No renderer here: the screenshot is a blank image of the screen's size.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        }
    }
}
