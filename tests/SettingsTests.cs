using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Steamworks;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    static AudioMixer mixer;

    static UISettings build()
    {
        GameMaster._saveSettings = null;
        mixer = new AudioMixer();
        UISettings ui = null;
        Engine.Build(() =>
        {
            new GameObject("input", typeof(InControl.InControlInputModule), typeof(InputModuleActions), typeof(InputGame));
            GameMaster game = new GameObject("game").AddComponent<GameMaster>();
            game.gameSettings = ScriptableObject.CreateInstance<GameSettings>();
            game.audioSettings = ScriptableObject.CreateInstance<AudioSettings>();
            game.audioSettings.audioMixer = mixer;
            game.videoSettings = ScriptableObject.CreateInstance<VideoSettings>();
            GameObject menu = new GameObject("settings", typeof(Button), typeof(ButtonSaveConfirm));
            ui = menu.AddComponent<UISettings>();
            ui.language = new GameObject("language").AddComponent<Dropdown>();
            ui.music = new GameObject("music").AddComponent<Slider>();
            ui.effects = new GameObject("effects").AddComponent<Slider>();
            ui.fullScreen = new GameObject("full").AddComponent<Toggle>();
            ui.controller = new GameObject("controller").AddComponent<Dropdown>();
            ui.controller.AddOptions(new List<string> { "auto", "keyboard", "xbox", "playstation" });
            ui.layout = new GameObject("layout").AddComponent<Dropdown>();
            ui.layout.AddOptions(new List<string> { "auto", "xbox", "playstation" });
            GameObject reset = new GameObject("reset", typeof(Button), typeof(ButtonResetDefault));
            reset.transform.parent = menu.transform;
        });
        Engine.Step();
        return ui;
    }

    [Fact]
    public void settingsChangeSaveResetAndComeBack()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        string folder = TestWorld.fresh();
        UISettings ui = build();
        Assert.Equal("Save", LocalizationManager.getLocalizedValue("save"));

        ui.music.value = 0.3f;
        ui.language.value = System.Array.IndexOf(LocalizationManager.languages, "pt");
        ui.controller.value = 1;
        Assert.True(mixer.GetFloat("musicVolume", out float volume));
        Assert.Equal(0.3f, volume, 3);
        Assert.Equal("Salvar", LocalizationManager.getLocalizedValue("save"));
        Assert.Equal(1, InputGame.opControler);

        ui.GetComponent<Button>().onClick.Invoke();
        Assert.True(File.Exists(Path.Combine(SteamRemoteStorage.folder, "settings")));
        ui.GetComponentInChildren<ButtonResetDefault>().GetComponent<Button>().onClick.Invoke();
        Assert.Equal((0.8f, 0), (ui.music.value, InputGame.opControler));
        Assert.Equal("Save", LocalizationManager.getLocalizedValue("save"));

        Engine.Reset();
        build();
        Assert.Equal(0.3f, AudioSettings.getAudioParam(AudioSettings.TAudio.musicVolume, 0), 3);
        Assert.Equal(1, InputGame.opControler);
        Assert.Equal("pt", LocalizationManager.language);
        InputGame.opControler = 0;
        InputGame.reset();
    }
}
