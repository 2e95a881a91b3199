/*
 * Holds the video mode and the input controller and layout in
 * GameMaster.saveSettings.videoSettings, and applies them to the screen and to InputGame.
 * initSettings must run first: it sets singleton, which the static members check, and then applies
 * the saved values. Until then, setFullScreen does nothing, getFullScreen returns its default, and
 * setInput only changes InputGame.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "VideoSettings", menuName = "Settings/VideoSettings")]
public class VideoSettings : ScriptableObject, ISettings
{
    [System.Serializable]
    public class VideoSave
    {
        public bool fullScreen = true;
        public int width = 1280;
        public int height = 720;
        // InputGame.opControler/opLayout ride here: SaveSettings has no input block and GameSave holds only the language.
        public int controller;
        public int layout;
    }

    public static VideoSettings singleton;

    public VideoSave _saveSettings;

    private static VideoSave saveSettings
    {
        get
        {
            if (GameMaster.saveSettings.videoSettings == null)
            {
                // VideoSave is a class, so the save slot and the asset's field then share one
                // object.
                GameMaster.saveSettings.videoSettings = singleton._saveSettings;
            }
            return GameMaster.saveSettings.videoSettings;
        }
    }

    public void initSettings()
    {
        // This is set before saveSettings is read, because that getter may dereference singleton.
        singleton = this;
        Screen.SetResolution(saveSettings.width, saveSettings.height, saveSettings.fullScreen);
        setInput(saveSettings.controller, saveSettings.layout);
        InputGame.reset();
    }

    public static void setFullScreen(bool fullScreen)
    {
        if (!singleton)
        {
            return;
        }
        saveSettings.fullScreen = fullScreen;
        // Only the mode changes here; the saved width and height are kept.
        Screen.SetResolution(saveSettings.width, saveSettings.height, fullScreen);
    }

    public static bool getFullScreen(bool defaultValue)
    {
        return singleton ? saveSettings.fullScreen : defaultValue;
    }

    /// <summary>
    /// Sets InputGame's options and stores them; the caller resets the input sets.
    /// </summary>
    public static void setInput(int controller, int layout)
    {
        InputGame.opControler = controller;
        InputGame.opLayout = layout;
        if (singleton)
        {
            saveSettings.controller = controller;
            saveSettings.layout = layout;
        }
    }
}
