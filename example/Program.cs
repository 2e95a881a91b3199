// Example (plays the engine's part): the console driver; typed lines press keys and run frames, each answered by what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the game headless from standard input. Main seeds Random, registers scenes, loads the menu
/// scene and runs one frame, then reads commands one line at a time. run turns each command into
/// key, axis, GUI or context-menu input and advances frames through step, which collects the sounds
/// played. After each command, show prints a status line for scene, menu, hero, camera and HUD,
/// followed by the texts on screen and the sounds, log messages and GUI lines since the last
/// output. Input ends at end of stream, on quit, or when the game requests a quit.
/// </summary>
public static class Program
{
    const string usage = "hold KEY[+KEY..] N | press KEY[+KEY..] | run N | click TEXT | menu OBJECT ITEM | axis NAME VALUE | quit";

    public static void Main()
    {
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
        Directory.CreateDirectory(Application.dataPath);
        // A fixed seed, so the same input gives the same output.
        UnityEngine.Random.InitState(1);
        Scenes.register();
        Engine.LoadScene(Scenes.menu);
        // One frame runs before the first status line, so the loaded scene has stepped once.
        step(1);
        Console.WriteLine(show());
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without output.
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            Console.WriteLine("> " + string.Join(" ", w));
            try { run(w); }
            catch (Exception e) { Console.WriteLine("  error: " + (e.InnerException ?? e).Message); }
            Console.WriteLine(show());
            if (Application.quitRequested) { Console.WriteLine("  the game quit"); return; }
        }
    }

    // hold: down for N frames, then one frame released; press: hold 1.
    static void run(string[] w)
    {
        switch (w[0])
        {
            // hold Space 3 sets the key down, runs 3 frames, releases it and runs 1 more, 4 frames
            // in all; press runs 2.
            case "hold": case "press":
                keys(w[1], true);
                step(w[0] == "hold" ? int.Parse(w[2]) : 1);
                keys(w[1], false);
                step(1);
                break;
            case "run": step(int.Parse(w[1])); break;
            case "click": GUILayout.Click(string.Join(" ", w.Skip(1))); step(1); break;
            // Throws if the named object is not found; the rest of the line names the menu item,
            // and no frame runs.
            case "menu": Engine.CallContextMenu(Engine.Find(w[1]) ?? throw new ArgumentException("no object " + w[1]), string.Join(" ", w.Skip(2))); break;
            // Invariant culture makes 0.5 parse the same way in any locale; no frame runs.
            case "axis": Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
            default: Console.WriteLine("  " + usage); break;
        }
    }

    static List<string> sfx = new List<string>();
    static List<AudioSource> sources = new List<AudioSource>();

    /// <summary>Runs frames, keeping what the sources played each frame, those a scene change removed too.</summary>
    static void step(int frames)
    {
        for (int n = 0; n < frames; n++)
        {
            Engine.Step();
            // The previous frame's sources are drained too, so sounds from objects a scene change
            // removed still count. A source in both lists is emptied on its first visit, so
            // nothing is counted twice.
            List<AudioSource> now = Engine.objects.SelectMany(g => g.GetComponents<AudioSource>()).ToList();
            foreach (AudioSource a in sources.Concat(now)) { sfx.AddRange(a.played); a.played.Clear(); }
            sources = now;
        }
    }

    static void keys(string names, bool down)
    {
        foreach (string k in names.Split('+')) Input.SetKey(Enum.Parse<KeyCode>(k, true), down);
    }

    static T find<T>() where T : Component
    {
        foreach (GameObject g in Engine.objects)
        {
            T c = g.GetComponent<T>();
            // Returns the first active match in Engine.objects order, or null.
            if (c && g.activeInHierarchy) return c;
        }
        return null;
    }

    static string value(GameObject sel)
    {
        Slider s = sel.GetComponent<Slider>();
        Toggle t = sel.GetComponent<Toggle>();
        Dropdown d = sel.GetComponent<Dropdown>();
        // Slider values print with up to two decimals, so 0.5 shows as =0.5 and 1 as =1.
        return s ? "=" + s.value.ToString("0.##", CultureInfo.InvariantCulture) : t ? "=" + (t.isOn ? "on" : "off") : d ? "=" + d.captionText.text : "";
    }

    static string counted(IEnumerable<string> items)
    {
        // Groups repeats in first-seen order: coin, coin, jump gives coin x2, jump.
        return string.Join(", ", items.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));
    }

    /// <summary>What a player would see now: scene, menu and selection, hero and HUD, texts shown; sounds, log and GUI since the last line.</summary>
    static string show()
    {
        // The time scale is shown only when it differs from 1, for example time x0.
        string s = Engine.sceneName + " f" + Time.frameCount + (Time.timeScale != 1 ? " time x" + Time.timeScale : "");
        MenuManager mm = find<MenuManager>();
        // Picks the first active menu in the manager's list.
        Menu menu = mm ? mm.menus.Find(m => m && m.gameObject.activeSelf) : null;
        GameObject sel = EventSystem.current ? EventSystem.current.currentSelectedGameObject : null;
        // Each level button adds its sprite name, a * when its star shows, and +current when its
        // button sprite is the current one.
        if (menu) s += " | menu " + menu.name + (sel ? " > " + sel.name + value(sel) : "")
            + string.Concat(menu.GetComponentsInChildren<ButtonLevel>().Select(l => " " + l.name + ":" + l.image.sprite.name + (l.star.gameObject.activeSelf ? "*" : "")
                + (l.GetComponent<Button>().image.sprite == l.current ? "+current" : "")));
        Player p = find<Player>();
        if (p) s += string.Format(CultureInfo.InvariantCulture, " | hero ({0:F2},{1:F2}) {2} | camera ({3:F2},{4:F2}) size {5:F2}", p.transform.position.x,
            p.transform.position.y, p.anim.currentState, p.camera.transform.position.x, p.camera.transform.position.y, p.camera.orthographicSize);
        HUD h = find<HUD>();
        // key prints - while the key image is hidden.
        if (h) s += " | hearts " + h.hearts.Count(i => i.sprite == h.yes) + " coins " + h.textCoins.text + " caps " + h.caps.Count(i => i.sprite == h.capYes)
            + " key " + (!h.key.gameObject.activeSelf ? "-" : h.key.sprite == h.keyYes ? "yes" : "no");
        List<string> lines = new List<string> { s };
        List<string> texts = new List<string>();
        foreach (GameObject g in Engine.objects)
        {
            TextMesh t = g.GetComponent<TextMesh>();
            // Lists only active, non-empty TextMesh texts, with line breaks turned into spaces.
            if (t && g.activeInHierarchy && t.text != "") texts.Add("\"" + t.text.Replace("\n", " ") + "\"");
        }
        if (texts.Count > 0) lines.Add("  says: " + string.Join(" ", texts));
        if (sfx.Count > 0) lines.Add("  sfx: " + counted(sfx));
        // Sounds and log messages are cleared after printing, so each report covers only what
        // happened since the previous one.
        sfx.Clear();
        // Keeps only the trimmed first line of each message.
        if (Debug.messages.Count > 0) lines.Add("  log: " + counted(Debug.messages.Select(m => m.Split('\n')[0].Trim())));
        Debug.messages.Clear();
        if (GUILayout.shown.Count > 0) lines.Add("  gui: " + string.Join(" | ", GUILayout.shown));
        return string.Join("\n", lines);
    }
}
