// Stand-in for the Steam client API (not its code): SteamUtils, the running app's id.
namespace Steamworks
{
    public static class SteamUtils
    {
        /// <summary>Host setting: the app id the stand-in client reports.</summary>
        public static uint appId = 480;

        public static AppId_t GetAppID() { return new AppId_t(appId); }
    }
}
