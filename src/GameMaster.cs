/*
 * Holds the single settings save, with game, audio and video sections, and creates it on demand.
 * load reuses the cached object, or reads one through SaveGame, or falls back to a new one. The
 * saveSettings property calls load on every access, so every reader gets the same instance. Start
 * loads first and then runs each settings asset's initSettings, and that call is what sets their
 * singletons.
 */
using UnityEngine;

[System.Serializable]
public class SaveSettings : SaveInfoBase
{
    public override string saveName
    {
        get
        {
            return newSaveName;
        }
    }

    public GameSettings.GameSave gameSettings;
    public AudioSettings.AudioSave audioSettings;
    public VideoSettings.VideoSave videoSettings;

    public const string newSaveName = "settings";
}

public class GameMaster : MonoBehaviour
{
    public static GameMaster singleton = null;

    public GameSettings gameSettings;
    public AudioSettings audioSettings;
    public VideoSettings videoSettings;

    public static SaveSettings _saveSettings;

    public static SaveSettings saveSettings
    {
        get
        {
            return load();
        }
    }

    private void Start()
    {
        singleton = this;

        load();
       
        gameSettings.initSettings();
        audioSettings.initSettings();
        videoSettings.initSettings();
    }

    public static SaveSettings load()
    {
        _saveSettings = SaveGame<SaveSettings>.loadIfNull(_saveSettings, SaveSettings.newSaveName);
        if (_saveSettings == null)
        {
            _saveSettings = new SaveSettings();
        }
        return _saveSettings;
    }
    public static void save()
    {
        SaveGame<SaveSettings>.save(saveSettings);
    }
}
