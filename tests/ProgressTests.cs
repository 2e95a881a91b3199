using System.IO;
using System.Reflection;
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressTests
{
    [Fact]
    public void endOfLevelIsSavedToSlotZeroAndReadBack()
    {
        Engine.Reset();
        SteamRemoteStorage.folder = Directory.CreateTempSubdirectory().FullName;
        typeof(SaveMaster).GetField("_saveSlot", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SaveMaster.currentLevel = 0;

        SaveMaster.loadNextLevel(3);
        SaveMaster.save();

        Assert.Equal(1, SaveMaster.currentLevel);
        Assert.True(File.Exists(Path.Combine(SteamRemoteStorage.folder, "save0")));
        SaveSlot read = SaveGame<SaveSlot>.load("save0");
        Assert.Equal(2, read.normalLevels[0].status);
        Assert.Equal(3, read.normalLevels[0].caps);
        Assert.Equal(1, SaveMaster.countUnlockedLevel());
        Assert.Equal(3, SaveMaster.countChests());
    }
}
