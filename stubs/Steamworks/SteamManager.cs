// Stand-in for the Steam client API (not its code): SteamManager, the scene object that starts the client and runs its callbacks each frame.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    static SteamManager instance;

    public static bool Initialized { get { return instance != null; } }

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        if (!SteamAPI.Init()) return;
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        if (ReferenceEquals(instance, this)) SteamAPI.RunCallbacks();
    }

    private void OnDestroy()
    {
        if (!ReferenceEquals(instance, this)) return;
        instance = null;
        SteamAPI.Shutdown();
    }
}
