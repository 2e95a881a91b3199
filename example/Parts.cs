// Example (plays the engine's part): small builders for scene objects, blank placeholder assets, sensors and UI controls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Provides shared helpers that build GameObjects with transforms, sprite renderers, colliders,
/// sensors, reflection-set tile handlers and UI controls for the scene builders. Sprites and audio
/// clips are made once per name and kept in two dictionaries, so a repeated lookup of a name
/// returns the same instance and other code can compare sprites by reference. menu, control and
/// style assemble menus whose style is reapplied through persistent listeners, and manager adds the
/// MenuManager root.
/// </summary>
internal static class Parts
{
    // Layers: 0 Default (solid ground, boxes, platforms), 2 sensors and trigger zones, 4 water, 8 hero, 9 enemies, 11 items.
    public const int Sensor = 2, Water = 4, WaterSensor = 5, Hero = 8, Enemy = 9, EnemyHit = 10, Item = 11, View = 12;

    /// <summary>
    /// Name-keyed caches; nothing here removes an entry.
    /// </summary>
    static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static Sprite spr(string name)
    {
        // Each name creates its Sprite once, so spr("heart") called twice yields one object; HUD
        // setup and Program.show rely on comparing sprites by reference.
        if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = Sprite.Create(name);
        return s;
    }
    public static AudioClip clip(string name)
    {
        if (!clips.TryGetValue(name, out AudioClip c)) clips[name] = c = AudioClip.Create(name);
        return c;
    }
    public static T so<T>() where T : ScriptableObject { return ScriptableObject.CreateInstance<T>(); }
    public static Sprite[] sprs(params string[] names) { return names.Select(spr).ToArray(); }

    /// <summary>
    /// With rect set, the object starts with a RectTransform for UI. SetParent keeps local values,
    /// so x and y are local to the parent, or world coordinates when there is no parent.
    /// </summary>
    public static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0, bool rect = false)
    {
        GameObject g = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static SpriteRenderer sr(GameObject g, string sprite)
    {
        SpriteRenderer r = g.AddComponent<SpriteRenderer>();
        r.sprite = spr(sprite);
        return r;
    }

    /// <summary>A child showing a sprite, active or not.</summary>
    public static GameObject child(GameObject parent, string name, string sprite, bool active = true, float x = 0, float y = 0)
    {
        GameObject g = obj(name, parent, x, y);
        sr(g, sprite);
        // Deactivation happens after the sprite is added, so inactive children are already
        // complete.
        g.SetActive(active);
        return g;
    }

    public static BoxCollider2D box(GameObject g, float w, float h, float ox = 0, float oy = 0, bool trigger = false)
    {
        BoxCollider2D b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        b.offset = new Vector2(ox, oy);
        b.isTrigger = trigger;
        return b;
    }

    /// <summary>A child trigger box at (x, y) of size (w, h) that tells callback what it touches.</summary>
    public static Collider2DCheck sensor(GameObject parent, string name, Behaviour callback, float x, float y, float w, float h,
        string tag = "Untagged", int mask = 1, bool triggers = false, int layer = Sensor)
    {
        GameObject g = obj(name, parent, x, y);
        g.tag = tag;
        // A mask of exactly 1 << Water (16) forces layer WaterSensor (5) and overrides the layer
        // argument; any other mask uses layer as given.
        g.layer = mask == 1 << Water ? WaterSensor : layer;
        box(g, w, h, 0, 0, true);
        Collider2DCheck c = g.AddComponent<Collider2DCheck>();
        c.callback = callback;
        // This is a bit mask, not a layer number: the default 1 selects only layer 0.
        c.layerMask = mask;
        c.collideTriggers = triggers;
        return c;
    }

    public static SpriteAnim anim(GameObject g, bool loop, params string[] frames)
    {
        SpriteAnim a = g.AddComponent<SpriteAnim>();
        // Reuses the object's existing SpriteRenderer, or adds one showing frames[0]; in that case
        // at least one frame must be given.
        a.render = g.GetComponent<SpriteRenderer>() ?? sr(g, frames[0]);
        a.frames = sprs(frames);
        a.loop = loop;
        return a;
    }

    /// <summary>A map handler (its tile and offset fields set), as each Instance* prefab holds them.</summary>
    public static T tile<T>(GameObject g, string tile, float ox, float oy) where T : MonoBehaviour
    {
        T t = g.AddComponent<T>();
        // T must declare public fields named tile and offset. Otherwise GetField returns null and
        // the SetValue call throws.
        typeof(T).GetField("tile").SetValue(t, spr(tile));
        typeof(T).GetField("offset").SetValue(t, new Vector3(ox, oy, 0));
        return t;
    }

    // UI

    public static Image img(GameObject parent, string name, string sprite)
    {
        Image i = obj(name, parent, 0, 0, true).AddComponent<Image>();
        i.sprite = spr(sprite);
        return i;
    }

    public static Text text(GameObject parent, string name, string s)
    {
        Text t = obj(name, parent, 0, 0, true).AddComponent<Text>();
        t.text = s;
        return t;
    }

    /// <summary>A selectable of a menu: an image, the control, its sounds and a label.</summary>
    public static T control<T>(GameObject menu, string name, float y, string label, bool sfx = true) where T : Selectable
    {
        // Adds, in order, the button sprite image, the control, the optional ButtonSfx and a child
        // Text label.
        GameObject g = obj(name, menu, 0, y, true);
        g.AddComponent<Image>().sprite = spr("button");
        T s = g.AddComponent<T>();
        if (sfx) g.AddComponent<ButtonSfx>();
        text(g, "Text", label);
        return s;
    }

    /// <summary>A menu prefab root: its style applied on each opening, markers beside the selection.</summary>
    public static T menu<T>(string name, ButtonStyleTable style) where T : Menu
    {
        GameObject g = obj(name, null, 0, 0, true);
        T m = g.AddComponent<T>();
        m.buttonStyle = style;
        // Each time onEnable fires, the style's setAllStyles and setAllText run with the menu root
        // as their argument.
        m.onEnable.AddPersistentListener(style, "setAllStyles", g);
        m.onEnable.AddPersistentListener(style, "setAllText", g);
        ButtonMarks marks = g.AddComponent<ButtonMarks>();
        // Two coin markers are made as image children of the menu root.
        marks.coin1 = img(g, "coin1", "coin").GetComponent<RectTransform>();
        marks.coin2 = img(g, "coin2", "coin").GetComponent<RectTransform>();
        return m;
    }

    public static ButtonStyleTable style()
    {
        ButtonStyleTable s = ScriptableObject.CreateInstance<ButtonStyleTable>();
        // One Font object is shared by all three styles, sized 16, 14 and 12.
        s.normal.font = s.dropDown.font = s.dropDownItem.font = new Font("font");
        s.normal.fontSize = 16;
        s.dropDown.fontSize = 14;
        s.dropDownItem.fontSize = 12;
        s.sfxSelect = clip("select");
        s.sfxSubmit = clip("submit");
        s.sfxCancel = clip("cancel");
        s.sfxPauseIn = clip("pauseIn");
        s.sfxPauseOut = clip("pauseOut");
        return s;
    }

    public static MenuManager manager(Menu main, Menu pause)
    {
        GameObject g = obj(Scenes.menuManager, null, 0, 0, true);
        // The AudioSource is added to the same object before MenuManager.
        g.AddComponent<AudioSource>();
        MenuManager m = g.AddComponent<MenuManager>();
        m.mainMenu = main;
        m.pause = pause;
        return m;
    }
}
