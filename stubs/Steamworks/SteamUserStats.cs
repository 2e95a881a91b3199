// Stand-in for the Steam client API (not its code): SteamUserStats, the user's stats and achievements kept in memory.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        static readonly HashSet<string> achieved = new HashSet<string>();

        static ulong gameID { get { return (ulong)new CGameID(SteamUtils.GetAppID()); } }

        public static bool RequestCurrentStats()
        {
            SteamAPI.post(new UserStatsReceived_t { m_nGameID = gameID, m_eResult = EResult.k_EResultOK });
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            // In this stub an unknown name gives 0 and returns true, whereas Steam returns false
            // for a stat the app does not define.
            stats.TryGetValue(pchName, out pData);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            stats[pchName] = nData;
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = achieved.Contains(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            achieved.Add(pchName);
            // This stub posts the stored callback at once, whereas Steam sends it only after
            // StoreStats has saved the achievement.
            SteamAPI.post(new UserAchievementStored_t { m_nGameID = gameID, m_rgchAchievementName = pchName });
            return true;
        }

        public static bool StoreStats()
        {
            SteamAPI.post(new UserStatsStored_t { m_nGameID = gameID, m_eResult = EResult.k_EResultOK });
            return true;
        }

        public static bool IndicateAchievementProgress(string pchName, uint nCurProgress, uint nMaxProgress)
        {
            SteamAPI.post(new UserAchievementStored_t
            {
                m_nGameID = gameID, m_rgchAchievementName = pchName, m_nCurProgress = nCurProgress, m_nMaxProgress = nMaxProgress
            });
            return true;
        }

        public static bool ResetAllStats(bool bAchievementsToo)
        {
            stats.Clear();
            if (bAchievementsToo) achieved.Clear();
            return true;
        }
    }
}
