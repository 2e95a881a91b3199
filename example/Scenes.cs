// Example (plays the engine's part): the game's scenes, registered with the engine and built in code as their scene and prefab files would be.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using InControl;
using UnityEngine.EventSystems;
using static Parts;

/// <summary>
/// Builds every scene in code: register gives the engine one builder for the menu and one for each
/// name in maps, and each builder starts with common.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene name that register pairs with buildMenu.
    /// </summary>
    public const string menu = "menu";
    /// <summary>One scene per shipped map (example/maps/*.tmx), in level order.</summary>
    public static readonly string[] maps = { "map01", "map02" };

    // Names of scene objects a host or a test looks for (Engine.Find).
    public const string hero = "Hero", hud = "HUD", camera = "Camera", menuManager = "MenuManager", eventSystem = "EventSystem",
        instanceManager = "InstanceManager", gameMaster = "GameMaster", debug = "Debug", editorTools = "EditorTools";

    /// <summary>
    /// Sets the layer collision matrix before registering the scenes. Each call in the loop makes
    /// its layer meet one layer only. The later calls can override cells set earlier in the loop.
    /// </summary>
    public static void register()
    {
        // The project's layer collision matrix: water is felt only by water sensors (bodies pass through it), enemies'
        // hit boxes and eyes only meet the hero, other sensors don't see pickups.
        for (int l = 0; l < 32; l++)
        {
            // With l == Parts.Water this also stops water from touching water.
            Physics2D.IgnoreLayerCollision(Parts.Water, l, l != Parts.WaterSensor);
            Physics2D.IgnoreLayerCollision(Parts.EnemyHit, l, l != Parts.Hero);
            Physics2D.IgnoreLayerCollision(Parts.View, l, l != Parts.Hero);
        }
        Physics2D.IgnoreLayerCollision(Parts.Sensor, Parts.Item);
        Physics2D.IgnoreLayerCollision(Parts.Item, Parts.Item);
        Engine.RegisterScene(menu, buildMenu);
        // The foreach variable is new on each pass, so each lambda builds its own map and not the
        // last one.
        foreach (string map in maps) Engine.RegisterScene(map, () => MapScene.build(map));
    }

    /// <summary>What every scene holds: input, the Steam client, the shared assets.</summary>
    internal static AssetsTable common()
    {
        GameObject events = obj(eventSystem);
        events.AddComponent<EventSystem>();
        events.AddComponent<InControlInputModule>();
        events.AddComponent<InputModuleActions>();
        obj("InputGame").AddComponent<InputGame>();
        obj("SteamManager").AddComponent<SteamManager>();
        GameObject assets = obj("GameAssets");
        assets.AddComponent<AudioSource>();
        // The assignment gives back the table it stores, so the GameAssets component and the
        // caller get the same table.
        return assets.AddComponent<GameAssets>().assetsTable = MapScene.assets();
    }

    static void buildMenu()
    {
        // The menu needs no assets table, so the returned value is dropped.
        common();
        GameMaster master = obj(gameMaster).AddComponent<GameMaster>();
        master.gameSettings = so<GameSettings>();
        master.audioSettings = so<AudioSettings>();
        master.audioSettings.audioMixer = new AudioMixer { name = "mixer" };
        master.videoSettings = so<VideoSettings>();
        ButtonStyleTable style = Parts.style();
        // The levels and settings menus are built first because the main menu's buttons link to
        // them.
        manager(mainMenu(style, levelsMenu(style), settingsMenu(style)), null);

        GameObject dbg = obj(debug);
        dbg.AddComponent<MoveDebug>();
        dbg.AddComponent<DebugPanel>();
        // The debug object stays inactive until something turns it on.
        dbg.SetActive(false);

        GameObject tools = obj(editorTools);
        Texture2D tex = new Texture2D(32, 32);
        for (int y = 0; y < 32; y++)
            for (int x = 0; x < 32; x++) tex.SetPixel(x, y, new Color(x / 16 * .8f + .1f, y / 16 * .8f + .1f, (x + y) % 2 * .5f + .25f));
        tools.AddComponent<TilesetBorderGen>().tileset = tex;
        ButtonGenerator gen = tools.AddComponent<ButtonGenerator>();
        // The template has no parent menu and no sound, and id 0 places it at y 40.
        gen.button = Engine.Prefab(levelButton(null, "map", 0, false));
        // 26 sprites, named on0 to on25.
        gen.on = Enumerable.Range(0, 26).Select(i => spr("on" + i)).ToArray();
        gen.off = Enumerable.Range(0, 26).Select(i => spr("off" + i)).ToArray();
    }

    static Menu mainMenu(ButtonStyleTable style, Menu levels, Menu settings)
    {
        Menu m = menu<Menu>("MainMenu", style);
        GameObject g = m.gameObject;
        TextMarks marks = text(g, "Title", "PLATFORMER").gameObject.AddComponent<TextMarks>();
        marks.coin1 = img(g, "mark1", "coin").GetComponent<RectTransform>();
        marks.coin2 = img(g, "mark2", "coin").GetComponent<RectTransform>();
        // The title's coin marks refresh each time the main menu is enabled.
        m.onEnable.AddPersistentListener(marks, "updateCoins");
        Button play = control<Button>(g, "Play", 0, "Play");
        play.gameObject.AddComponent<ButtonMenu>().prefMenu = levels;
        control<Button>(g, "Options", -40, "Options").gameObject.AddComponent<ButtonMenu>().prefMenu = settings;
        control<Button>(g, "Quit", -80, "Quit").gameObject.AddComponent<ButtonQuit>();
        // Buttons sit 40 units apart downward from y 0. Play gets the first focus.
        m.firstSelected = play.gameObject;
        return Engine.Prefab(m);
    }

    static ButtonLevel levelButton(GameObject menu, string name, int id, bool sfx)
    {
        // Rows go down from y 40 in steps of 40, and the label counts from 1. For example, id 1
        // gives y 0 and label "2".
        Button b = control<Button>(menu, name, 40 - 40 * id, (id + 1).ToString(), sfx);
        ButtonLevel l = b.gameObject.AddComponent<ButtonLevel>();
        l.id = id;
        l.image = img(b.gameObject, "status", "levelOff");
        l.star = img(b.gameObject, "star", "star");
        l._on = spr("levelOn");
        l.off = spr("levelOff");
        l.current = spr("levelCurrent");
        l.locked = spr("levelLocked");
        return l;
    }

    static Menu levelsMenu(ButtonStyleTable style)
    {
        MenuLevels m = menu<MenuLevels>("MenuLevels", style);
        // Each button's index in maps becomes its id, so the buttons keep level order.
        m.vLevels = maps.Select((map, i) => levelButton(m.gameObject, map, i, true).gameObject).ToArray();
        control<Button>(m.gameObject, "Back", -100, "Back").gameObject.AddComponent<ButtonBack>();
        // maps must hold at least one entry, or this index fails.
        m.firstSelected = m.vLevels[0];
        return Engine.Prefab(m);
    }

    static Menu settingsMenu(ButtonStyleTable style)
    {
        // The rows go down in steps of 20, from 60 to -100.
        Menu m = menu<Menu>("MenuSettings", style);
        GameObject g = m.gameObject;
        UISettings ui = g.AddComponent<UISettings>();
        // No options are set here; UISettings.Awake fills in the language list.
        ui.language = dropdown(g, "Language", 60);
        ui.music = control<Slider>(g, "Music", 40, "Music");
        ui.effects = control<Slider>(g, "Effects", 20, "Effects");
        ui.fullScreen = control<Toggle>(g, "FullScreen", 0, "Full screen");
        // The option order must match the InputGame.opControler indices 0 to 3.
        ui.controller = dropdown(g, "Controller", -20, "Any device", "Keyboard", "Xbox", "PlayStation");
        // The option order must match the InputGame.opLayout indices 0 to 2.
        ui.layout = dropdown(g, "Layout", -40, "Auto", "Xbox", "PlayStation");
        control<Button>(g, "Save", -60, "Save").gameObject.AddComponent<ButtonSaveConfirm>();
        control<Button>(g, "Default", -80, "Default").gameObject.AddComponent<ButtonResetDefault>();
        control<Button>(g, "Back", -100, "Back").gameObject.AddComponent<ButtonBack>();
        m.firstSelected = ui.language.gameObject;
        return Engine.Prefab(m);
    }

    static Dropdown dropdown(GameObject menu, string name, float y, params string[] options)
    {
        Dropdown d = control<Dropdown>(menu, name, y, "");
        // The caption is the first Text found under the control.
        d.captionText = d.GetComponentInChildren<Text>();
        foreach (string o in options) d.options.Add(new Dropdown.OptionData(o));
        // This makes the caption show the option for the current value.
        d.RefreshShownValue();
        return d;
    }
}
