/*
 * Keeps the music and effects volumes as 0–1 values in the shared settings save and sends them to
 * an audio mixer. initSettings must run first. It sets the static singleton that setAudioParam and
 * getAudioParam check, and it applies both stored volumes through volumeCurve. The static
 * saveSettings property fills the save's audio section from this asset's serialized defaults on
 * first use.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AudioSettings", menuName = "Settings/AudioSettings")]
public class AudioSettings : ScriptableObject, ISettings
{
    /// <summary>
    /// Each member's ToString is passed to the mixer's SetFloat, so the mixer's exposed parameters
    /// must carry these exact names.
    /// </summary>
    public enum TAudio { musicVolume, effectsVolume }

    [System.Serializable]
    public class AudioSave
    {
        [Range(0, 1)]
        public float musicVolume = 0.8f;
        [Range(0, 1)]
        public float effectsVolume = 0.8f;
    }

    public static AudioSettings singleton;

    public UnityEngine.Audio.AudioMixer audioMixer = null;
	/// <summary>
	/// Maps a 0–1 setting to the value sent to the mixer. The default is the identity, so 0.8 sends
	/// 0.8.
	/// </summary>
	public AnimationCurve volumeCurve = AnimationCurve.Linear(0, 0, 1, 1);
    public AudioSave _saveSettings;
    

    private static AudioSave saveSettings
    {
        get
        {
            // If the loaded save has no audio section, this asset's own defaults object is
            // assigned into the save, so later edits change that object.
            if (GameMaster.saveSettings.audioSettings == null)
            {
                GameMaster.saveSettings.audioSettings = singleton._saveSettings;
            }
            return GameMaster.saveSettings.audioSettings;
        }
    }


    public void initSettings()
    {
        singleton = this;
        this.audioMixer.SetFloat(TAudio.musicVolume.ToString(), singleton.volumeCurve.Evaluate(saveSettings.musicVolume));
        this.audioMixer.SetFloat(TAudio.effectsVolume.ToString(), singleton.volumeCurve.Evaluate(saveSettings.effectsVolume));
    }

    public static void setAudioParam(TAudio name, float volume)
    {
        if (!singleton)
        {
            return;
        }
        switch (name)
        {
            case TAudio.musicVolume:
                // The save keeps the raw 0–1 value. Only the mixer receives the curved value.
                saveSettings.musicVolume = volume;
                break;
            case TAudio.effectsVolume:
                saveSettings.effectsVolume = volume;
                break;
            default:
                break;
        }
        singleton.audioMixer.SetFloat(name.ToString(), singleton.volumeCurve.Evaluate(volume));
    }

    public static float getAudioParam(TAudio name, float defaultValue)
    {
        if (!singleton)
        {
            return defaultValue;
        }
        switch (name)
        {
            case TAudio.musicVolume:
                return saveSettings.musicVolume;
            case TAudio.effectsVolume:
                return saveSettings.effectsVolume;
            default:
                return defaultValue;
        }
    }
}
