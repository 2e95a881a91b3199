using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Steamworks;
using UnityEngine;

/// <summary>A fresh engine, storage folders and game statics for each test, and the player's hands on the example.</summary>
static class TestWorld
{
    static void set(System.Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    public static string fresh()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        string folder = Directory.CreateTempSubdirectory().FullName;
        SteamRemoteStorage.folder = Path.Combine(folder, "remote");
        SteamUserStats.ResetAllStats(true);
        Application.dataPath = folder;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        set(typeof(SaveMaster), "_saveSlot", null);
        set(typeof(SavePoint), "mapId", "");
        set(typeof(StatusHud), "numCoins", 0);
        SavePoint.statueId = 0;
        StatsCurrent.init(true);
        SaveMaster.currentLevel = 0;
        GameMaster._saveSettings = null;
        InputGame.opControler = InputGame.opLayout = 0;
        ButtonSfx.tMute = 0;
        played.Clear();
        return folder;
    }

    /// <summary>The example's scene, after its first frame.</summary>
    public static void start(string scene)
    {
        fresh();
        Scenes.register();
        Engine.LoadScene(scene);
        step(1);
    }

    /// <summary>Sounds played since the test began, by clip name.</summary>
    public static List<string> played = new List<string>();

    public static void step(int frames)
    {
        for (int n = 0; n < frames; n++)
        {
            List<AudioSource> sources = Engine.objects.SelectMany(g => g.GetComponents<AudioSource>()).ToList();
            Engine.Step();
            foreach (AudioSource a in sources.Concat(Engine.objects.SelectMany(g => g.GetComponents<AudioSource>())).Distinct())
            {
                played.AddRange(a.played);
                a.played.Clear();
            }
        }
    }

    /// <summary>Keys down for the frames given, then one frame released, as the example's hold.</summary>
    public static void hold(int frames, params KeyCode[] keys)
    {
        foreach (KeyCode k in keys) Input.SetKey(k, true);
        step(frames);
        foreach (KeyCode k in keys) Input.SetKey(k, false);
        step(1);
    }

    public static void press(params KeyCode[] keys) { hold(1, keys); }

    public static T find<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }
    /// <summary>The components of type T on objects active in the scene.</summary>
    public static T[] live<T>() where T : Component { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c).ToArray(); }
    public static Player hero { get { return find<Player>(Scenes.hero); } }
}
