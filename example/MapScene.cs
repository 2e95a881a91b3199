// Example (plays the engine's part): a level scene (hero, HUD, pause menu, the map builders and their prefabs), baked from its Tiled map.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Parts;

/// <summary>
/// Builds a level scene entirely in code, then loads a Tiled map into it. build creates the HUD
/// first so the hero's status can point at it. It then makes the hero, the InstanceManager with its
/// map loader, tileset and handler tables, the four background edges and the menu manager, and
/// calls loadInGame last, once all of that is wired. table turns each map tile after ground and
/// hero into a prefab, following the order of tiles, and adds handlers for object layers such as
/// water, ice, hiding zones, ladders and parallax. Small shared builders (part, body, health,
/// enemy, npc) keep layers, tags and colliders consistent across these prefabs.
/// </summary>
internal static class MapScene
{
    /// <summary>The tiles of example.tsx, the maps' one tileset: sprites[gid - 1].</summary>
    public static readonly string[] tiles = { "ground", "hero", "coin", "key", "cap", "heart", "box", "boxBomb", "chest", "bat", "slime",
        "slimeJump", "slimeRoof", "platform", "mushroom", "torch", "skull", "door", "doorOpen", "statueSave", "statueLife", "spikes" };

    /// <summary>
    /// The manager and the map are fully wired before loadInGame runs as the last step, so the load
    /// sees the hero, the tables and the background edges.
    /// </summary>
    public static void build(string map)
    {
        AssetsTable assets = Scenes.common();
        // This shared splash animation goes to the hero and, through table, to both jumping slime
        // prefabs.
        SpriteAnim splash = assets.prefSplash.GetComponent<SpriteAnim>();
        // hud() must run first, because the hero's StatusHud keeps a reference to the HUD it
        // returns.
        Player boy = hero(hud(), splash);

        InstanceMap imap = obj("InstanceMap").AddComponent<InstanceMap>();
        InstanceManager im = obj(Scenes.instanceManager).AddComponent<InstanceManager>();
        // Maps are read from a maps folder next to the executable, not from the Assets data path
        // that Program.Main sets.
        im.gameObject.AddComponent<TMX_MapLoader>().folder = Path.Combine(AppContext.BaseDirectory, "maps");
        im.player = boy.GetComponent<InstanceTile>();
        im.instanceMap = imap;
        // table also hands back the water handler through its out parameter, and that handler is
        // stored on the InstanceMap as well as in the table's object handlers.
        im.instanceTable = table(splash, out imap.instWater);
        im.tilesetTable = so<TilesetData>();
        // There is a single tileset whose sprites follow the tiles array. Following the summary's
        // sprites[gid - 1], gid 3 maps to sprites[2], which is coin.
        im.tilesetTable.tilesets = new[] { new TilesetSprite { source = "example.tsx", sprites = sprs(tiles) } };
        // Creates four children of the manager, each showing the bg sprite, and assigns them to
        // top, bottom, left and right in the order of the name array.
        Transform[] bg = new[] { "bgTop", "bgBot", "bgLeft", "bgRight" }.Select(n => child(im.gameObject, n, "bg").transform).ToArray();
        (im.bg.top, im.bg.bot, im.bg.left, im.bg.right) = (bg[0], bg[1], bg[2], bg[3]);

        // The level's menu manager has no main menu, only the pause menu.
        manager(null, pauseMenu());
        im.loadInGame(map);
    }

    static HUD hud()
    {
        // rect is true, so the HUD root and its UI children are created with RectTransforms.
        GameObject g = obj(Scenes.hud, null, 0, 0, true);
        HUD h = g.AddComponent<HUD>();
        h.yes = spr("heart");
        h.no = spr("heartEmpty");
        // spr caches sprites by name, so these start with the very same Sprite object as h.yes,
        // and Program.show counts three full hearts from the first frame.
        h.hearts = new[] { 1, 2, 3 }.Select(i => img(g, "heart" + i, "heart")).ToArray();
        h.objCoins = obj("coins", g, 0, 0, true);
        h.textCoins = text(h.objCoins, "Text", "0x");
        GameObject caps = obj("caps", g, 0, 0, true);
        h.objCaps = caps.GetComponent<RectTransform>();
        // Caps start on capNo, so show reports caps 0 until the HUD swaps in capYes.
        h.caps = new[] { 1, 2, 3 }.Select(i => img(caps, "cap" + i, "capNo")).ToArray();
        h.capYes = spr("cap");
        h.capNo = spr("capNo");
        // The curve rises from 0 to 1 in the first half second, holds at 1 until 3.5, and falls
        // back to 0 at 4.
        h.capCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(.5f, 1), new Keyframe(3.5f, 1), new Keyframe(4, 0));
        h.key = img(g, "key", "keyNo");
        h.keyYes = spr("key");
        h.keyNo = spr("keyNo");
        h.objFlash = obj("flash", g, 0, 0, true);
        // The flash overlay starts hidden.
        h.objFlash.SetActive(false);
        return h;
    }

    static Player hero(HUD hud, SpriteAnim splash)
    {
        // The hero gets the Player tag on the Hero layer 8, so masks that include the bit 1 <<
        // Hero pick up this object.
        GameObject g = part(Scenes.hero, "Player", Hero);
        Rigidbody2D rb = body(g, 1);
        CapsuleCollider2D capsule = g.AddComponent<CapsuleCollider2D>();
        // The capsule is .46 tall with its centre at .23, so it spans y 0 to .46. The hero's
        // origin therefore sits at its feet, where the jump and ice sensors are centred.
        capsule.size = new Vector2(.3f, .46f);
        capsule.offset = new Vector2(0, .23f);
        StatusHud status = g.AddComponent<StatusHud>();
        status.hud = hud;
        g.AddComponent<GetHit>().callback = status;
        GetHitItem items = g.AddComponent<GetHitItem>();
        tile<InstanceTile>(g, "hero", .25f, 0);
        Actor actor = g.AddComponent<Actor>();
        Colliders cols = g.AddComponent<Colliders>();
        Player p = g.AddComponent<Player>();
        // A single chained assignment makes the Player the callback of both items and status, and
        // also the actor's pawn.
        items.callback = status.callback = actor.pawn = p;
        p.status = status;
        p.cols = cols;
        p.actor = actor;
        cols.rigb = rb;
        cols.capsule = capsule;
        // The feet sensor is .24 by .06 at the origin and keeps the default mask 1, so it reports
        // only colliders on layer 0.
        cols.jump = sensor(g, "jump", p, 0, 0, .24f, .06f);
        // Placed .17 to the right at mid-body height, this sensor reaches just past the capsule's
        // .15 half-width.
        cols.wall = sensor(g, "wall", p, .17f, .25f, .06f, .3f);
        // Masking only the Water layer makes Parts.sensor put this sensor on WaterSensor instead
        // of Sensor; trigger colliders are included.
        cols.water = sensor(g, "water", p, 0, .25f, .1f, .1f, "water", 1 << Water, true);
        cols.ice = sensor(g, "ice", p, 0, 0, .24f, .06f, "ice");
        // A thin .02 by .4 box along the body's centre, tagged ladder, that also reports trigger
        // colliders.
        cols.ladder = sensor(g, "ladder", p, 0, .22f, .02f, .4f, "ladder", 1, true);
        cols.mushroom = sensor(g, "mushroom", p, 0, .03f, .24f, .08f, "mushroom", 1, true);
        cols.jump.delayOverlap = cols.ice.delayOverlap = .02f; // looked at again each frame, so a seam under the feet keeps the ground

        GameObject look = obj("sprite", g);
        status.render = sr(look, "hero");
        Animator an = actor.anim = look.AddComponent<Animator>();
        look.AddComponent<BoyAnimEvents>();
        // The five movement states share StateMove; run gets .5 where the others get .3, and none
        // of them names a following state.
        foreach (string s in new[] { "idle", "run", "jump", "fall", "wall" }) an.AddState(s, s == "run" ? .5f : .3f, null, so<StateMove>());
        // Unlike the movement states, roll and bow name idle as their third argument.
        an.AddState("roll", .4f, "idle", so<StateRoll>());
        an.AddState("bow", .25f, "idle", so<StateBow>());
        an.AddState("climb", .5f, null, so<StateClimb>());
        an.AddState("die", 1);
        // Two step sound events per run cycle, at .1 and .35.
        an.AddEvent("run", .1f, "sfx_step");
        an.AddEvent("run", .35f, "sfx_step");
        an.AddEvent("jump", .25f, "play_stMove");
        an.AddEvent("bow", .1f, "fire_stBow");

        Bow bow = p.bow = obj("bow", g, .1f, .25f).AddComponent<Bow>();
        // This sets bits 0 and 9, giving 1 | 1 << 9 = 513: the Default and Enemy layers.
        bow.solidLayer = 1 | 1 << Enemy;
        bow.objLine = child(bow.gameObject, "line", "line");
        bow.objArrow = child(bow.gameObject, "arrow", "arrow");
        // The camera is a child of the hero, one unit above it. CameraFollow also targets the
        // hero, with an up offset and distance 10.
        GameObject cam = obj(Scenes.camera, g, 0, 1);
        p.camera = cam.AddComponent<Camera>();
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        follow.target = g.transform;
        follow.offset = Vector3.up;
        follow.distance = 10;
        cam.AddComponent<Zoom>().vCamera = new[] { p.camera };
        p.fly = obj("fly", g, 0, .5f).transform;
        TargetFollow fly = p.fly.gameObject.AddComponent<TargetFollow>();
        fly.target = g.transform;
        // The follow offset is the fly's own starting local position (0, .5), so TargetFollow
        // keeps that offset from the hero.
        fly.offset = p.fly.localPosition;
        p.steps = obj("steps", g).AddComponent<AudioSource>();
        p.steps.clip = clip("step");
        p.prefSplash = splash;
        p.playerTable = so<PlayerTable>();
        p.playerTable.clipHeart = clip("heart");
        p.playerTable.clipJump = clip("jump");
        p.playerTable.clipJumpWater = clip("jumpWater");
        p.playerTable.clipHit = clip("hit");
        return p;
    }

    static Menu pauseMenu()
    {
        // The pause menu gets a fresh style, reapplied whenever the menu is enabled through the
        // listeners that Parts.menu registers.
        Menu m = menu<Menu>("Pause", Parts.style());
        // Enabling the menu calls its pause method and Resume calls unPause; both are bound by
        // method name as persistent listeners.
        m.onEnable.AddPersistentListener(m, "pause");
        // The three buttons stack at y 40, 0 and -40, and Resume is also the first one selected.
        Button resume = control<Button>(m.gameObject, "Resume", 40, "Resume");
        resume.onClick.AddPersistentListener(m, "unPause");
        // Menu loads the menu scene through ButtonLoadScene; Quit goes through ButtonQuit.
        control<Button>(m.gameObject, "Menu", 0, "Menu").gameObject.AddComponent<ButtonLoadScene>().sceneName = Scenes.menu;
        control<Button>(m.gameObject, "Quit", -40, "Quit").gameObject.AddComponent<ButtonQuit>();
        m.firstSelected = resume.gameObject;
        return Engine.Prefab(m);
    }

    /// <summary>Prefabs and sounds every level shares (GameAssets.assetsTable).</summary>
    internal static AssetsTable assets()
    {
        // The coin pickup is worth one coin; of the three, only the heart is marked permanent.
        AssetsTable a = so<AssetsTable>();
        a.prefCoin = bounce("coin", TCollectItem.coin, 1, false);
        a.prefHeart = bounce("heart", TCollectItem.heart, 0, true);
        a.prefCap = bounce("cap", TCollectItem.cap, 0, false);
        a.prefBox1 = crate("box", TypeBox.basic);
        a.prefHit = Engine.Prefab(sr(obj("hitFx"), "hit"));
        // The splash is a non-looping two-frame animation, deactivated before it becomes a prefab.
        a.prefSplash = obj("splash");
        anim(a.prefSplash, false, "splash1", "splash2");
        a.prefSplash.SetActive(false);
        Engine.Prefab(a.prefSplash);
        a.clipCoin = clip("coin");
        a.clipBat = clip("bat");
        a.clipSave = clip("save");
        a.clipBuy = clip("buy");
        a.clipArrow = clip("arrow");
        return a;
    }

    /// <summary>A pickup thrown out of a box, an enemy or a statue: it falls, and can be taken after its Invoke enables the trigger.</summary>
    static CoinBounce bounce(string name, TCollectItem type, int coins, bool permanent)
    {
        // Pickups sit on the Item layer 11.
        GameObject g = part(name, "Untagged", Item);
        Rigidbody2D rb = body(g, 1);
        // A small solid .2 box serves for landing and a .4 trigger for pickup, which starts
        // disabled. Both are offset .1, so their bottom edge is at y 0.
        box(g, .2f, .2f, 0, .1f);
        BoxCollider2D col = box(g, .4f, .4f, 0, .1f, true);
        col.enabled = false;
        sr(g, name);
        CoinBounce c = g.AddComponent<CoinBounce>();
        c._type = type;
        c._coins = coins;
        c.permanentEvent = permanent;
        c.rigb = rb;
        c.col = col;
        // This is the same water sensor as the hero's, raised to the pickup's centre.
        c.water = sensor(g, "water", c, 0, .1f, .1f, .1f, "water", 1 << Water, true);
        c.objHit = child(g, "hit", "hit", false);
        return Engine.Prefab(c);
    }

    /// <summary>A root object as a prefab's: its tag and layer.</summary>
    static GameObject part(string name, string tag = "Untagged", int layer = 0)
    {
        GameObject g = obj(name);
        g.tag = tag;
        g.layer = layer;
        return g;
    }

    static Rigidbody2D body(GameObject g, float gravity)
    {
        // Rotation is frozen so physics never turns these bodies; a gravity of 0 is passed for the
        // bat and the roof slime.
        Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
        rb.gravityScale = gravity;
        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        return rb;
    }

    /// <summary>One hit point, taken through the GetHit of the same object.</summary>
    static Status health(GameObject g, SpriteRenderer render, Behaviour callback)
    {
        Status st = g.AddComponent<Status>();
        // Gives one hit point and .1 seconds of invulnerability. The GetHit added below is given
        // this Status as its callback.
        st.maxHp = 1;
        st.tInvulnerable = .1f;
        st.render = render;
        st.callback = callback;
        g.AddComponent<GetHit>().callback = st;
        return st;
    }

    static InstanceBox crate(string tile, TypeBox type)
    {
        // A crate is tagged box on the Default layer, with a solid .5 by .5 collider.
        GameObject g = part(tile, "box");
        box(g, .5f, .5f);
        InstanceBox b = tile<InstanceBox>(g, tile, .25f, .25f);
        b.type = type;
        b.hit = child(g, "hit", "hit", false);
        // The sprite renderer goes on the root object, and the box itself serves as the health
        // callback.
        health(g, sr(g, tile), b);
        return Engine.Prefab(b);
    }

    static InstanceItem item(string tile, TCollectItem type, int coins)
    {
        GameObject g = part(tile, "Untagged", Item);
        // Only a .3 trigger is added; unlike bounce, there is no Rigidbody2D.
        box(g, .3f, .3f, 0, 0, true);
        sr(g, tile);
        InstanceItem it = tile<InstanceItem>(g, tile, .25f, .25f);
        it._type = type;
        it._coins = coins;
        it.hit = child(g, "hit", "hit", false);
        return Engine.Prefab(it);
    }

    /// <summary>An enemy: body, health, hit box that hurts, the map handler; the caller adds its sensors.</summary>
    static T enemy<T>(string tile, float oy, float gravity) where T : Pawn
    {
        // Enemies sit on layer 9, which the bow's solidLayer includes.
        GameObject g = part(tile, "Untagged", Enemy);
        Rigidbody2D rb = body(g, gravity);
        // The solid body is .4 by .3, raised .15, so its bottom sits at y 0.
        box(g, .4f, .3f, 0, .15f);
        // The map handler is InstanceEnemie whatever T is; callers fetch it back from the prefab
        // with GetComponent.
        tile<InstanceEnemie>(g, tile, .25f, oy);
        T e = g.AddComponent<T>();
        // The sprite lives on a child, so the bat animation and the roof slime's flip act on that
        // child's renderer.
        e.status = health(g, sr(obj("sprite", g), tile), e);
        e.cols = g.AddComponent<Colliders>();
        e.cols.rigb = rb;
        GameObject hit = obj("hit", g);
        // The hurting box lives on its own EnemyHit layer 10, separate from the body's Enemy
        // layer.
        hit.layer = EnemyHit;
        box(hit, .6f, .4f, 0, .15f, true); // past the wall sensor: a walker hurts the hero before it turns at him
        hit.AddComponent<SetHit>().pawn = e;
        e.cols.water = sensor(g, "water", e, 0, .15f, .1f, .1f, "water", 1 << Water, true);
        // The view box is centred at -1.5 and 2.5 wide, so it spans x -2.75 to -.25 on the View
        // layer 12. Like the wall and hole sensors, it sits on the -x side.
        e.cols.view = sensor(g, "view", e, -1.5f, .25f, 2.5f, .4f, "Untagged", 1, false, View);
        e.cols.wall = sensor(g, "wall", e, -.25f, .2f, .06f, .2f);
        // Centred at (-.3, -.05), just below the floor line and ahead of the front edge.
        e.cols.hole = sensor(g, "hole", e, -.3f, -.05f, .1f, .1f);
        return e;
    }

    static InstanceEnemie bat()
    {
        // With gravity 0 the bat hangs where it is placed.
        Bat b = enemy<Bat>("bat", .1f, 0);
        GameObject g = b.gameObject;
        // A 4 by 3 box centred on the bat whose mask selects only the Hero layer.
        b.cols.awake = sensor(g, "awake", b, 0, 0, 4, 3, "Untagged", 1 << Hero, false, View);
        // The bat switches off the shared view and water sensors.
        b.cols.view.gameObject.SetActive(false);
        b.cols.water.gameObject.SetActive(false);
        b.alert = child(g, "alert", "alert", false);
        // Loops between bat and bat2 on the sprite child, and starts disabled.
        b.sAnim = anim(b.status.render.gameObject, true, "bat", "bat2");
        b.sAnim.enabled = false;
        // Finds the SetHit on the hit child that enemy created.
        b.setHit = g.GetComponentInChildren<SetHit>();
        // The curve runs linearly from .5 at time 0 to 1 at time 1.
        b.animMov = AnimationCurve.Linear(0, .5f, 1, 1);
        return Engine.Prefab(b).GetComponent<InstanceEnemie>();
    }

    static InstanceEnemie slime()
    {
        SlimeStep s = enemy<SlimeStep>("slime", 0, 1);
        s.alert = child(s.gameObject, "alert", "alert", false);
        return Engine.Prefab(s).GetComponent<InstanceEnemie>();
    }

    static InstanceEnemie slimeJump(bool roof, SpriteAnim splash)
    {
        // The roof variant uses the slimeRoof sprite with offset .2 and no gravity; the ground
        // variant uses slimeJump with offset 0 and gravity 1.
        SlimeJump s = enemy<SlimeJump>(roof ? "slimeRoof" : "slimeJump", roof ? .2f : 0, roof ? 0 : 1);
        GameObject g = s.gameObject;
        s.cols.jump = sensor(g, "jump", s, 0, 0, .3f, .06f);
        s.alert = child(g, "alert", "alert", false);
        s.prefSplash = splash;
        s.onRoof = roof;
        if (roof)
        {
            s.cols.view.gameObject.SetActive(false);
            // Replaces the view sensor with a 2 by 2.9 box centred 1.55 below, so it spans y -3 to
            // -.1. Its mask covers Default and Hero: 1 | 256 = 257.
            s.cols.awake = sensor(g, "awake", s, 0, -1.55f, 2, 2.9f, "Untagged", 1 | 1 << Hero, false, View);
            // The sprite is flipped upside down and raised .1.
            s.status.render.flipY = true;
            s.status.render.transform.localPosition = new Vector3(0, .1f, 0);
        }
        return Engine.Prefab(s).GetComponent<InstanceEnemie>();
    }

    /// <summary>An NPC tile: a trigger as wide as w with the hero's tag (Interactive reacts to its own tag).</summary>
    static GameObject npc(string tile, float w)
    {
        // The trigger is w wide and 1 tall, offset .5, so it covers y 0 to 1.
        GameObject g = part(tile, "Player");
        box(g, w, 1, 0, .5f, true);
        sr(g, tile);
        tile<InstanceTile>(g, tile, .25f, 0);
        return g;
    }

    static TextMesh bubble(GameObject g, out GameObject bg, float y)
    {
        bg = obj("bubble", g, 0, y);
        TextMesh t = obj("text", bg).AddComponent<TextMesh>();
        // The text is scaled to a character size of .05 and gets its own MeshRenderer.
        t.characterSize = .05f;
        t.gameObject.AddComponent<MeshRenderer>();
        return t;
    }

    static InstanceTile skull()
    {
        // A 2-wide trigger, twice a door's width.
        GameObject g = npc("skull", 2);
        NpcSkull n = g.AddComponent<NpcSkull>();
        n.but = child(g, "but", "but", true, 0, .7f);
        // bubble returns the text and puts the bubble root in n.obj; the background, sides and
        // dots are built under that root.
        n.text = bubble(g, out n.obj, 1);
        n.obj.AddComponent<ObjScale>();
        n.bg = sr(obj("bg", n.obj), "bubble");
        n.left = sr(obj("left", n.obj), "bubbleL");
        n.right = sr(obj("right", n.obj), "bubbleR");
        n.dots = obj("dots", n.obj);
        // Three dots, at x -.1, 0 and .1 under the dots object.
        n.dots.AddComponent<DotsScale>().dots = new[] { -.1f, 0, .1f }.Select(x => sr(obj("dot", n.dots, x), "dot")).ToArray();
        n.lines = new[] { "skull1", "skull2", "skull3" };
        // A separate .2 by 1 trigger on a child raised .5, carrying NpcBlock.
        GameObject block = obj("block", g, 0, .5f);
        box(block, .2f, 1, 0, 0, true);
        block.AddComponent<NpcBlock>();
        return Engine.Prefab(g.GetComponent<InstanceTile>());
    }

    static InstanceTile door(string tile, bool locked)
    {
        GameObject g = npc(tile, 1);
        NpcDoor d = g.AddComponent<NpcDoor>();
        // Following table's calls, door is built locked and doorOpen unlocked.
        d.locked = locked;
        d.but = child(g, "but", "but", true, 0, 1);
        d.normal = child(g, "closed", tile);
        // The open-door button and the two-frame open animation both start inactive.
        d.unlockButs = child(g, "butOpen", "but", false, 0, 1);
        d.unlockAnim = anim(child(g, "open", "doorOpen", false), false, "doorOpen1", "doorOpen");
        return Engine.Prefab(g.GetComponent<InstanceTile>());
    }

    static InstanceTile statue(string tile, NpcBuy.TBuy type, int cost)
    {
        GameObject g = npc(tile, 1);
        NpcBuy n = g.AddComponent<NpcBuy>();
        n.type = type;
        n.cost = cost;
        // The children are named from the tile; for example statueSave gets statueSaveFull and
        // statueSaveHit. Each is a non-looping animation and starts inactive.
        n.full = anim(child(g, "full", tile + "Full", false), false, tile + "Full");
        n.hit = anim(child(g, "hit", tile + "Hit", false), false, tile + "Hit");
        n.pos = obj("pos", g, 0, .3f).transform;
        // Builds the price bubble: a TextMesh drawn by the MeshRenderer that n.bg holds, with
        // bubble sprites, a coin icon and a button under it.
        n.but = obj("but", g, 0, 1.2f);
        n.but.AddComponent<TextMesh>().characterSize = .05f;
        n.but.AddComponent<ObjScale2>();
        n.bg.render = n.but.AddComponent<MeshRenderer>();
        n.bg.bg = sr(obj("bg", n.but), "bubble");
        n.bg.left = sr(obj("left", n.but), "bubbleL");
        n.bg.right = sr(obj("right", n.but), "bubbleR");
        n.coin = child(n.but, "coin", "coin");
        n.but2 = child(n.but, "but2", "but");
        return Engine.Prefab(g.GetComponent<InstanceTile>());
    }

    static InstanceTable table(SpriteAnim splash, out InstanceWater instWater)
    {
        InstanceTable t = so<InstanceTable>();
        // One water material is shared by the table and the water handler.
        t.matWater = new Material("water");
        t.prefTile = Engine.Prefab(sr(obj("tile"), "ground"));
        t.prefTileObject = Engine.Prefab(sr(obj("tileObject"), "ground"));
        // Plain Default-layer box and polygon colliders for untagged shapes.
        shapes("Untagged", 0, out t.prefBox, out t.prefPoly);

        InstanceWater water = instWater = obj("water").AddComponent<InstanceWater>();
        water.matWater = t.matWater;
        water.matGlow = new Material("glow");
        // Water shapes are tagged water on the Water layer 4, which is the layer the water sensors
        // mask.
        shapes("water", Water, out water.prefBox, out water.prefPoly);
        InstanceIce ice = obj("ice").AddComponent<InstanceIce>();
        shapes("ice", 0, out ice.prefBox, out ice.prefPoly);
        // Makes two hide handlers, one per shape; both hold the box collider of the first and the
        // polygon of the second. hidePoly becomes a prefab here, and hide later through onObjects.
        InstanceHide hide = hideShape(false), hidePoly = hideShape(true);
        hide.prefBox = hidePoly.prefBox = hide.GetComponent<BoxCollider2D>();
        hide.prefPoly = hidePoly.prefPoly = hidePoly.GetComponent<PolygonCollider2D>();
        Engine.Prefab(hidePoly);

        // The ladder is a .2-wide trigger tagged ladder on the Sensor layer. Its child platform
        // sits on the Default layer, with a .5 by .1 solid top spanning y -.1 to 0.
        GameObject ladder = part("ladder", "ladder", Sensor);
        box(ladder, .2f, 1, 0, 0, true);
        GameObject top = part("platform", "platform");
        top.transform.parent = ladder.transform;
        top.isStatic = true;
        InstanceLadder lad = ladder.AddComponent<InstanceLadder>();
        lad._platform = box(top, .5f, .1f, 0, -.05f);

        GameObject sky = obj("sky");
        CameraBG bg = sky.AddComponent<CameraBG>();
        bg.objCamera = child(sky, "layer", "sky").transform;
        // The sky background becomes a prefab and is the parallax handler's only layer.
        InstanceParallax parallax = obj("parallax").AddComponent<InstanceParallax>();
        parallax.lParallax = new[] { Engine.Prefab(bg) };

        // The torch sits on the Sensor layer with a .5 trigger; its fire child starts inactive.
        InstanceTorch torch = tile<InstanceTorch>(part("torch", "Untagged", Sensor), "torch", .25f, .25f);
        box(torch.gameObject, .5f, .5f, 0, 0, true);
        torch.render = sr(torch.gameObject, "torch");
        torch.vActive = new[] { child(torch.gameObject, "fire", "fire", false) };

        // These are the handlers for object layers. lad is already a prefab at this point; the
        // others become prefabs in the loop below.
        t.onObjects = new MonoBehaviour[] { water, ice, hide, Engine.Prefab(lad), parallax, obj("line").AddComponent<InstanceLine>() };
        t.onTileObjects = new MonoBehaviour[] { torch };
        t.onLayers = new MonoBehaviour[] { hide };
        // From coin onward this list follows tiles from its third entry, one prefab per tile
        // through spikes, twenty in all. The save statue costs 8 and the life statue 5.
        t.onTiles = new MonoBehaviour[] {
            item("coin", TCollectItem.coin, 1), item("key", TCollectItem.key, 0), item("cap", TCollectItem.cap, 0), item("heart", TCollectItem.heart, 0),
            crate("box", TypeBox.basic), crate("boxBomb", TypeBox.explosive), crate("chest", TypeBox.treasure),
            bat(), slime(), slimeJump(false, splash), slimeJump(true, splash), platform(), mushroom(), torch, skull(),
            door("door", true), door("doorOpen", false), statue("statueSave", NpcBuy.TBuy.save, 8), statue("statueLife", NpcBuy.TBuy.life, 5), spikes() };
        // The object and tile-object handlers, built as plain objects above, are passed to
        // Engine.Prefab here; the torch is in this list as well as in onTiles.
        foreach (MonoBehaviour h in t.onObjects.Concat(t.onTileObjects)) Engine.Prefab(h);
        return t;
    }

    static void shapes(string tag, int layer, out BoxCollider2D box, out PolygonCollider2D poly)
    {
        // Parts.box is written out in full because the out parameter named box hides the
        // statically imported method.
        box = Engine.Prefab(Parts.box(part(tag + "Box", tag, layer), 1, 1));
        poly = Engine.Prefab(part(tag + "Poly", tag, layer).AddComponent<PolygonCollider2D>());
    }

    static InstanceHide hideShape(bool poly)
    {
        GameObject g = part("hide", "Untagged", Sensor);
        // Whichever collider is chosen becomes a trigger; the curve runs linearly from 1 at 0 to 0
        // at 1.
        Collider2D c = poly ? g.AddComponent<PolygonCollider2D>() : g.AddComponent<BoxCollider2D>();
        c.isTrigger = true;
        InstanceHide h = g.AddComponent<InstanceHide>();
        h.curve = AnimationCurve.Linear(0, 1, 1, 0);
        return h;
    }

    static InstancePlatform platform()
    {
        GameObject g = part("platform", "platform");
        // A 1 by .1 solid strip offset (.5, .45), so it spans x 0 to 1 and y .4 to .5.
        box(g, 1, .1f, .5f, .45f);
        sr(g, "platform");
        InstancePlatform p = tile<InstancePlatform>(g, "platform", 0, 0);
        // The keys run at tempo 1.5 but start disabled, as does the gear turning at (.5, .25).
        p.keys = g.AddComponent<TransformKeys>();
        p.keys.tempo = 1.5f;
        p.keys.enabled = false;
        p.objRotate = child(g, "gear", "gear", true, .5f, .25f).AddComponent<ObjRotate>();
        p.objRotate.timeDisable = 0;
        p.objRotate.enabled = false;
        return Engine.Prefab(p);
    }

    static InstanceMushroom mushroom()
    {
        // Tagged mushroom on the Sensor layer, with a .5 by .25 trigger raised .35. Its
        // three-frame animation ends on the first sprite again and starts disabled.
        GameObject g = part("mushroom", "mushroom", Sensor);
        box(g, .5f, .25f, 0, .35f, true);
        InstanceMushroom m = tile<InstanceMushroom>(g, "mushroom", .25f, 0);
        m.sAnim = anim(g, false, "mushroom", "mushroom2", "mushroom");
        m.sAnim.enabled = false;
        return Engine.Prefab(m);
    }

    static InstanceTile spikes()
    {
        // A .4 by .2 trigger from y 0 to .2 on the Sensor layer, carrying SetDie.
        GameObject g = part("spikes", "Untagged", Sensor);
        box(g, .4f, .2f, 0, .1f, true);
        sr(g, "spikes");
        g.AddComponent<SetDie>();
        return Engine.Prefab(tile<InstanceTile>(g, "spikes", .25f, 0));
    }
}
