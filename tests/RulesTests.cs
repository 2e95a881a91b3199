using System;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and error paths the jobs rest on.</summary>
public class RulesTests
{
    [Fact]
    public void tmxLoaderReadsFlipsClassesAndPolylinesAndRejectsOtherEncodings()
    {
        string folder = TestWorld.fresh();
        File.WriteAllText(Path.Combine(folder, "a.tmx"), @"<map width=""2"" height=""1"" tilewidth=""16"" tileheight=""16"">
 <tileset firstgid=""5"" name=""embedded""/>
 <layer name=""l"" width=""2"" height=""1""><data encoding=""csv"">2147483654,0</data></layer>
 <objectgroup name=""g"">
  <object id=""7"" gid=""3221225478"" x=""32"" y=""64"" width=""16"" height=""16"" rotation=""90""/>
  <object id=""8"" class=""line.on"" x=""64"" y=""32""><polyline points=""0,0 32,-16""/></object>
 </objectgroup>
</map>");
        File.WriteAllText(Path.Combine(folder, "b.tmx"), @"<map width=""1"" height=""1""><layer name=""l"" width=""1"" height=""1""><data encoding=""base64"">AAAA</data></layer></map>");
        TMX_MapLoader loader = new GameObject("loader").AddComponent<TMX_MapLoader>();
        loader.folder = folder;

        TMX.Map map = loader.loadMap("a");
        Assert.Equal("embedded", map.tilesets[0].getSource());
        Assert.Equal((6u, 0u), (map.layers[0].getId(0, 0), map.layers[0].getId(1, 0)));
        TMX.Object tile = map.objectGroups[0].objects[0], line = map.objectGroups[0].objects[1];
        Assert.Equal((6u, true, true, 7u), (tile.gid, tile.flipX, tile.flipY, tile.unicId));
        Assert.Equal(new Vector3(1, -2, 0), tile.pos);
        Assert.Equal(-90, tile.eulerAngles.z);
        Assert.Equal("line.on", line.type);
        Assert.Equal(new[] { Vector2.zero, new Vector2(1, 0.5f) }, line.polygon.values);
        Assert.Null(tile.polygon);
        Assert.Throws<NotSupportedException>(() => loader.loadMap("b"));
        Assert.Throws<FileNotFoundException>(() => loader.loadMap("c"));
    }

    [Fact]
    public void instanceTableSkipsHandlersOfTheWrongKindAndFallsBackToShapes()
    {
        TestWorld.fresh();
        InstanceTable table = ScriptableObject.CreateInstance<InstanceTable>();
        table.prefBox = Engine.Prefab(new GameObject("box").AddComponent<BoxCollider2D>());
        table.prefPoly = Engine.Prefab(new GameObject("poly").AddComponent<PolygonCollider2D>());
        table.onObjects = new MonoBehaviour[] { Engine.Prefab(new GameObject("not a handler").AddComponent<HUD>()) };
        Transform parent = new GameObject("objs").transform;

        table.instantiateObject(null, parent, new TMX.Object { id = 1, type = "", polygon = new TMX.Polygon { values = new[] { Vector2.zero, Vector2.one, Vector2.right } } });
        table.instantiateObject(null, parent, new TMX.Object { id = 2, type = "" });

        Assert.Contains(Debug.messages, m => m.StartsWith("Warning: * 'not a handler'"));
        PolygonCollider2D poly = parent.GetComponentInChildren<PolygonCollider2D>();
        Assert.Equal("poly (1)", poly.name);
        Assert.Equal(3, poly.points.Length);
        Assert.Equal(1, parent.childCount);
    }

    [Fact]
    public void savePointKeepsSavedEventsOnReloadAndForgetsThemOnANewMap()
    {
        TestWorld.fresh();
        SavePoint.init("a:1x1");
        SavePoint.addEvent(10);
        SavePoint.addEvent(0);
        SavePoint.numCaps = 1;
        SavePoint.save(3, 2, 1);
        SavePoint.addEvent(20);
        SavePoint.numCaps = 2;
        SavePoint.addPermanentEvent(30);
        Assert.False(SavePoint.wasSaved);

        SavePoint.init("a:1x1");
        Assert.True(SavePoint.contains(10) && SavePoint.contains(30) && SavePoint.wasSaved);
        Assert.False(SavePoint.contains(20) || SavePoint.contains(0));
        Assert.Equal((3u, 2, 1, 1), (SavePoint.statueId, SavePoint.numLifes, SavePoint.key, SavePoint.numCaps));

        SavePoint.init("b:1x1");
        Assert.False(SavePoint.contains(10) || SavePoint.contains(30));
        Assert.Equal((0u, 0), (SavePoint.statueId, SavePoint.numCaps));
    }

    [Fact]
    public void missingFilesGiveDefaultsAndMissingLinesTheirKey()
    {
        TestWorld.fresh();
        Assert.Null(SaveGame<SaveSlot>.load("save0"));
        Assert.Equal(26, SaveMaster.saveSlot.normalLevels.Length);
        Assert.Equal(0, SaveMaster.countUnlockedLevel());
        Assert.Equal("map10", SaveMaster.getLevelName(9));

        LocalizationManager.language = "en";
        Assert.Equal("no such line", LocalizationManager.getLocalizedValue("no such line"));
        LocalizationManager.language = "xx";
        Assert.Equal("save", LocalizationManager.getLocalizedValue("save"));
        Assert.Contains(Debug.messages, m => m.Contains("'xx'"));
    }

    [Fact]
    public void hudCoinsStopAt99AndPaymentsNeedEnoughCoins()
    {
        TestWorld.fresh();
        GameObject g = new GameObject("hero");
        HUD hud = g.AddComponent<HUD>();
        hud.textCoins = g.AddComponent<Text>();
        hud.key = new GameObject("key").AddComponent<Image>();
        StatusHud status = g.AddComponent<StatusHud>();
        status.hud = hud;

        status.addCoin(90);
        Assert.False(status.payCoins(91));
        Assert.Equal("90x", hud.textCoins.text);
        status.addCoin(20);
        Assert.Equal("99x", hud.textCoins.text);
        Assert.Equal(110, StatsCurrent.singleton.coins);
        Assert.True(status.payCoins(99));
        Assert.Equal("0x", hud.textCoins.text);
        Assert.False(status.useKey());
        status.setKey(1);
        Assert.True(status.useKey());
        Assert.False(hud.key.gameObject.activeSelf);
    }

    [Fact]
    public void steamCountsNothingBeforeStatsArriveThenReportsEachNewHundredOfKills()
    {
        TestWorld.fresh();
        Engine.Build(() => new GameObject("steam", typeof(SteamManager)));
        Engine.Step();
        SteamStatsAndAchievements stats = SteamStatsAndAchievements.singleton;
        SteamStatsAndAchievements.addKill(50);
        Assert.Equal(0, stats.totalKills);
        Engine.Step(3);
        SteamStatsAndAchievements.addKill(250);
        Engine.Step(3);
        SteamStatsAndAchievements.addKill(50);
        Engine.Step(3);
        SteamStatsAndAchievements.addKill(50);
        Engine.Step(3);

        Assert.Equal(350, stats.totalKills);
        Assert.Equal(new[] { "(250,500)", "(300,500)" }, Debug.messages.Where(m => m.Contains("'_500kills' progress")).Select(m => m.Substring(m.LastIndexOf('('))));
    }
}
