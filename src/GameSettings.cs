/*
 * Stores the chosen language in the shared settings save and applies it to LocalizationManager.
 * initSettings sets the singleton that the lazy saveSettings property needs. It then fills an
 * empty language from getLocalLanguage and applies the result.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameSettings", menuName = "Settings/GameSettings")]
public class GameSettings : ScriptableObject, ISettings
{
    [System.Serializable]
    public class GameSave
    {
        public string language = string.Empty;
    }

    public static GameSettings singleton;

    public GameSave _saveSettings;

    public static GameSave saveSettings
    {
        get
        {
            if (GameMaster.saveSettings.gameSettings == null)
            {
                GameMaster.saveSettings.gameSettings = singleton._saveSettings;
            }
            return GameMaster.saveSettings.gameSettings;
        }
    }

    public void initSettings()
    {
        singleton = this;
        if (string.IsNullOrEmpty(saveSettings.language))
        {
            saveSettings.language = LocalizationManager.getLocalLanguage();
        }
        LocalizationManager.language = saveSettings.language;
    }

    public static void setLanguage(string lang)
    {
        // One chained assignment updates both the save and the live language. Writing the change
        // to storage still requires GameMaster.save.
        LocalizationManager.language = saveSettings.language = lang;
    }
}
