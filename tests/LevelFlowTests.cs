using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static TestWorld;

public class LevelFlowTests
{
    const KeyCode right = KeyCode.RightArrow, left = KeyCode.LeftArrow, jump = KeyCode.Space, action = KeyCode.DownArrow;
    static GameObject selected { get { return EventSystem.current.currentSelectedGameObject; } }

    [Fact]
    public void pauseStopsTimeResumesAndLeavesToTheMenu()
    {
        start("map01");
        step(10);
        press(KeyCode.Escape);
        Menu pause = live<Menu>().Single();
        Assert.Equal("Pause", pause.name);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "pauseIn" }, played);
        step(5);
        press(KeyCode.Return);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal("pauseOut", played.Last());

        press(KeyCode.Escape);
        step(5);
        press(KeyCode.DownArrow);
        Assert.Equal("Menu", selected.name);
        press(KeyCode.Return);
        Assert.Equal(Scenes.menu, Engine.sceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void levelButtonsShowTheSaveSlotAndLoadTheirMap()
    {
        start(Scenes.menu);
        step(10);
        ButtonLevel[] open(int current)
        {
            SaveMaster.currentLevel = current;
            press(KeyCode.Return);
            step(10);
            return Scenes.maps.Select(m => live<MenuLevels>().Single().vLevels.Single(b => b.name == m).GetComponent<ButtonLevel>()).ToArray();
        }
        string look(ButtonLevel b) { return b.image.sprite.name + (b.star.gameObject.activeSelf ? "*" : "") + (b.GetComponent<Button>().image.sprite == b.current ? "+current" : ""); }

        ButtonLevel[] b = open(0);
        Assert.Equal(new[] { "levelOff+current", "levelLocked" }, b.Select(look));
        Assert.False(b[1].GetComponent<Button>().interactable);
        Assert.Same(b[0].gameObject, selected);
        press(KeyCode.Escape);
        step(10);

        SaveMaster.saveSlot.normalLevels[0].status = 2;
        b = open(0);
        Assert.Equal(new[] { "levelOn*+current", "levelOff" }, b.Select(look));
        Assert.True(b[1].GetComponent<Button>().interactable);
        Engine.LoadScene(Scenes.menu); // as after playing map01
        step(11);

        b = open(1);
        Assert.Equal(new[] { "levelOn*", "levelOff+current" }, b.Select(look));
        Assert.Same(b[1].gameObject, selected);
        press(KeyCode.Return);
        Assert.Equal("map02", Engine.sceneName);
        Assert.Equal(1, SaveMaster.currentLevel);
    }

    [Fact]
    public void statueSavesSkullTalksAndTheDoorEndsTheLevel()
    {
        start("map01");
        LocalizationManager.language = "en";
        HUD hud = find<HUD>(Scenes.hud);
        StatusHud status = find<StatusHud>(Scenes.hero);
        NpcBuy statue = live<NpcBuy>().Single(n => n.type == NpcBuy.TBuy.save);
        hold(60, right);
        step(20);
        Assert.Equal("16x", hud.textCoins.text);
        press(action);
        Assert.Equal("8x", hud.textCoins.text);
        Assert.Equal(statue.unicId, SavePoint.statueId);
        Assert.Contains("save", played);
        Assert.Equal(1, status.key);

        TextMesh said = live<NpcSkull>().Single().text;
        hold(24, right);
        hold(30, right, jump);
        step(30);
        hold(8, right);
        Assert.Equal("Press jump to leap over gaps.\nYou can also jump off walls.", said.text);
        press(action);
        Assert.Equal("This door is locked.\nFind the key to open it.", said.text);

        hold(20, left);
        hold(30, left, jump);
        step(20);
        Assert.Equal("Game saved", statue.but.GetComponent<TextMesh>().text);
        hold(10, left);
        hold(70, left);
        step(20);
        Assert.Equal(-1, status.key);
        press(action);
        Assert.Equal("map02", Engine.sceneName);
        Assert.Equal(1, SaveMaster.saveSlot.normalLevels[0].status);
        Assert.Equal(1, SaveMaster.currentLevel);
        Assert.Equal(1, SaveGame<SaveSlot>.load("save0").normalLevels[0].status);
        Assert.True(File.Exists(Path.Combine(SteamRemoteStorage.folder, "save0")));
    }
}
