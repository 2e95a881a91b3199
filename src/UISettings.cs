using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings menu: shows the stored settings on its controls and applies each change at once;
/// they reach storage only through GameMaster.save (ButtonSaveConfirm).
/// </summary>
public class UISettings : MonoBehaviour
{
    public Dropdown language;
    public Slider music;
    public Slider effects;
    public Toggle fullScreen;
    /// <summary>
    /// InputGame.opControler: 0 any device, 1 keyboard, 2 Xbox, 3 PlayStation.
    /// </summary>
    public Dropdown controller;
    /// <summary>
    /// InputGame.opLayout: 0 follows the device, 1 Xbox, 2 PlayStation.
    /// </summary>
    public Dropdown layout;

    string[] languages;

    void Awake()
    {
        languages = LocalizationManager.languages;
        language.ClearOptions();
        language.AddOptions(new List<string>(languages));
        // Showing a value fires these too; each only repeats what is already set.
        language.onValueChanged.AddListener(v => GameSettings.setLanguage(languages[v]));
        music.onValueChanged.AddListener(v => AudioSettings.setAudioParam(AudioSettings.TAudio.musicVolume, v));
        effects.onValueChanged.AddListener(v => AudioSettings.setAudioParam(AudioSettings.TAudio.effectsVolume, v));
        fullScreen.onValueChanged.AddListener(VideoSettings.setFullScreen);
        controller.onValueChanged.AddListener(v => setInput(v, InputGame.opLayout));
        layout.onValueChanged.AddListener(v => setInput(InputGame.opControler, v));
    }

    void OnEnable()
    {
        language.value = Mathf.Max(0, System.Array.IndexOf(languages, LocalizationManager.language));
        music.value = AudioSettings.getAudioParam(AudioSettings.TAudio.musicVolume, music.value);
        effects.value = AudioSettings.getAudioParam(AudioSettings.TAudio.effectsVolume, effects.value);
        fullScreen.isOn = VideoSettings.getFullScreen(fullScreen.isOn);
        controller.value = InputGame.opControler;
        layout.value = InputGame.opLayout;
    }

    void setInput(int opControler, int opLayout)
    {
        if (opControler == InputGame.opControler && opLayout == InputGame.opLayout)
        { return; }
        VideoSettings.setInput(opControler, opLayout);
        InputGame.reset();
        InputModuleActions.reset();
    }

    public void reset()
    {
        // New blocks hold the defaults; an empty language becomes the local one in initSettings.
        GameMaster.saveSettings.gameSettings = new GameSettings.GameSave();
        GameMaster.saveSettings.audioSettings = new AudioSettings.AudioSave();
        GameMaster.saveSettings.videoSettings = new VideoSettings.VideoSave();
        GameMaster.singleton.gameSettings.initSettings();
        GameMaster.singleton.audioSettings.initSettings();
        GameMaster.singleton.videoSettings.initSettings();
        InputModuleActions.reset();
        OnEnable();
    }
}
