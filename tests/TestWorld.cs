using System.IO;
using Steamworks;
using UnityEngine;

/// <summary>A fresh engine, remote-storage folder and project folder for each test.</summary>
static class TestWorld
{
    public static string fresh()
    {
        Engine.Reset();
        string folder = Directory.CreateTempSubdirectory().FullName;
        SteamRemoteStorage.folder = Path.Combine(folder, "remote");
        Application.dataPath = folder;
        return folder;
    }
}
