using InControl;
using Steamworks;
using UnityEngine;
using Xunit;

public class InputAndSteamTests
{
    [Fact]
    public void keyboardRampsMoveAndPadsFollowTheControllerOption()
    {
        TestWorld.fresh();
        InputGame.opControler = 1;
        InputGame.opLayout = 0;
        Engine.Build(() => new GameObject("input", typeof(InputGame), typeof(MoveDebug)));
        VirtualXbox360 pad = new VirtualXbox360();
        InputManager.AttachDevice(pad);
        Vector2 move = Vector2.zero;
        Engine.Step();
        Input.SetKey(KeyCode.RightArrow, true);
        Input.SetKey(KeyCode.JoystickButton0, true);
        for (int k = 0; k < 20; k++) { Engine.Step(); InputGame.moveUpdate(ref move); }
        Assert.Equal(1, move.x, 3);
        Assert.False(InputGame.jump.IsPressed);
        Assert.Equal(TDeviceStyle.Keyboard, InputGame.deviceStyle);
        Input.SetKey(KeyCode.RightArrow, false);
        for (int k = 0; k < 10; k++) { Engine.Step(); InputGame.moveUpdate(ref move); }
        Assert.Equal(0, move.x, 3);
        InputManager.DetachDevice(pad);

        InputGame.opControler = 2;
        InputGame.opLayout = 2;
        InputGame.reset();
        Engine.Step();
        Assert.True(InputGame.jump.IsPressed);
        Assert.Equal(TDeviceStyle.Xbox, InputGame.deviceStyle);
        Assert.Equal(TDeviceStyle.Playstation, InputGame.deviceLayout);
        Assert.Contains("Name: Xbox 360 Virtual", GUILayout.shown);
        InputGame.opControler = InputGame.opLayout = 0;
        InputGame.reset();
    }

    [Fact]
    public void statsArriveCountUnlockAndReset()
    {
        TestWorld.fresh();
        SteamUserStats.ResetAllStats(true);
        Engine.Build(() => new GameObject("steam", typeof(SteamManager)));
        Engine.Step();
        SteamStatsAndAchievements stats = SteamStatsAndAchievements.singleton;
        Engine.Step(3);

        SteamStatsAndAchievements.addKill(499);
        SteamStatsAndAchievements.addCoin(7);
        Engine.Step(2);
        Assert.False(SteamUserStats.GetAchievement("_500kills", out bool achieved) && achieved);
        SteamStatsAndAchievements.addKill(1);
        SteamStatsAndAchievements.unlockAchievement(TAchievements.oneSecret);
        Engine.Step(2);
        SteamUserStats.GetStat("totalKills", out int kills);
        SteamUserStats.GetStat("totalCoins", out int coins);
        Assert.Equal((500, 7), (kills, coins));
        Assert.True(SteamUserStats.GetAchievement("_500kills", out achieved) && achieved);
        Assert.True(SteamUserStats.GetAchievement("oneSecret", out achieved) && achieved);
        GUILayout.shown.Clear();
        stats.Render();
        Assert.Contains("[X] _500kills", GUILayout.shown);
        Assert.Contains("[  ] killAll", GUILayout.shown);

        // Bats killed while they chase: ten for the fight achievement, five are not enough.
        for (uint bat = 1; bat <= 10; bat++)
        {
            StatsCurrent.setKillBat(true, bat);
            Engine.Step();
            Assert.Equal(bat == 10, SteamUserStats.GetAchievement("_10KillBatsFigth", out achieved) && achieved);
        }

        SaveMaster.saveSlot.normalLevels[0].status = 2;
        stats.onGameStateChange(TGameState.gameReset);
        Assert.Equal((0, 0), (stats.totalKills, stats.totalCoins));
        Assert.Equal(0, SaveGame<SaveSlot>.load("save0").normalLevels[0].status);
    }
}
