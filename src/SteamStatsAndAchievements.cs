/*
 * Tracks game stats and Steam achievements through Steamworks.NET. A lazily created singleton that
 * survives scene loads registers Steam callbacks in OnEnable. Update keeps asking for the user's
 * stats, and once onUserStatsReceived marks them valid, it checks the query of each unachieved
 * achievement every frame, unlocking it or reporting progress. Static helpers change counters only
 * after the stats are valid and set bStoreStats, which makes the next Update push all seven stats
 * and call StoreStats, and try again if that fails. A store rejected for invalid parameters
 * reloads every value from Steam.
 */
using UnityEngine;
using Steamworks;
using System;
using Debug = UnityEngine.Debug;

internal class SteamStatsAndAchievements : MonoBehaviour
{
    private static SteamStatsAndAchievements _singleton;

    public int totalKills;					// total kills
    public int totalCoins;					// total collected coins
    public int totalKillBatsFlying;
    public int numKillBatsFight;
    public int numLevels;
    public int numChests;					// 3 * 26 levels
    public int numAchievements;

    /// <summary>
    /// Last reported progress step, the total divided by the step size. -1 means not yet seeded, so
    /// the first indicate call records the current step without notifying Steam.
    /// </summary>
    public int totalKillsProgress = -1;
    public int totalCoinsProgress = -1;

    private CGameID gameID;
    /// <summary>
    /// bRequestedStats means a stats request went out, bStatsValid means Steam's values are loaded
    /// and local changes are accepted, and bStoreStats means local values changed and must be sent.
    /// </summary>
    private bool bRequestedStats;
    private bool bStatsValid;
    private bool bStoreStats;

    protected Callback<UserStatsReceived_t> _userStatsReceived;
    protected Callback<UserStatsStored_t> _userStatsStored;
    protected Callback<UserAchievementStored_t> _userAchievementStored;

    public delegate bool Query();

    /// <summary>
    /// One entry per Steam achievement. achieved mirrors Steam's flag; query, when set, is polled
    /// every frame by Update; indicate reports partial progress while query is false.
    /// </summary>
    public class Achievement
    {
        public TAchievements achievementID;

        public Predicate<SteamStatsAndAchievements> query;
        public Action<SteamStatsAndAchievements, TAchievements> indicate;

        public bool achieved;
        /// <summary>
        /// Defaults to true; entries built with false are left out of Render's checklist.
        /// </summary>
        public bool debug = true;

        public Achievement(TAchievements achievementID)
        {
            this.achievementID = achievementID;
        }

        public Achievement(TAchievements achievementID, bool debug)
        {
            this.achievementID = achievementID;
            this.debug = debug;
        }

        public Achievement(TAchievements achievementID, Predicate<SteamStatsAndAchievements> query)
        {
            this.achievementID = achievementID;
            this.query = query;
        }

        public Achievement(TAchievements achievementID, Predicate<SteamStatsAndAchievements> query, Action<SteamStatsAndAchievements, TAchievements> indicate)
        {
            this.achievementID = achievementID;
            this.query = query;
            this.indicate = indicate;
        }
    }

    /// <summary>
    /// Entries without a query are unlocked only by explicit unlockAchievement calls; those with a
    /// query unlock themselves once their counter reaches the threshold.
    /// </summary>
    private Achievement[] vAchievements =
    {
        new Achievement(TAchievements.lvl_a, false),
        new Achievement(TAchievements.lvl_b, false),
        new Achievement(TAchievements.lvl_c, false),
        new Achievement(TAchievements.lvl_d, false),
        new Achievement(TAchievements.lvl_e, false),
        new Achievement(TAchievements.lvl_f, false),
        new Achievement(TAchievements.lvl_g, false),
        new Achievement(TAchievements.lvl_h, false),
        new Achievement(TAchievements.lvl_i, false),
        new Achievement(TAchievements.lvl_j, false),
        new Achievement(TAchievements.lvl_k, false),
        new Achievement(TAchievements.lvl_l, false),
        new Achievement(TAchievements.lvl_m, false),
        new Achievement(TAchievements.lvl_n, false),
        new Achievement(TAchievements.lvl_o, false),
        new Achievement(TAchievements.lvl_p, false),
        new Achievement(TAchievements.lvl_q, false),
        new Achievement(TAchievements.lvl_r, false),
        new Achievement(TAchievements.lvl_s, false),
        new Achievement(TAchievements.lvl_t, false),
        new Achievement(TAchievements.lvl_u, false),
        new Achievement(TAchievements.lvl_v, false),
        new Achievement(TAchievements.lvl_w, false),
        new Achievement(TAchievements.lvl_x, false),
        new Achievement(TAchievements.lvl_y, false),
        new Achievement(TAchievements.lvl_z, false),

        new Achievement(TAchievements.diedNear),



        new Achievement(TAchievements._50off),
        new Achievement(TAchievements.noDamage),
        new Achievement(TAchievements.noCoins),
        new Achievement(TAchievements.noLureBats),
        new Achievement(TAchievements.stealth),
        new Achievement(TAchievements.noShot),
        new Achievement(TAchievements.killAll),
        new Achievement(TAchievements.oneSecret),
        new Achievement(TAchievements._99x),
        new Achievement(TAchievements._500kills,
            delegate(SteamStatsAndAchievements o){
                return o.totalKills >= 500;
            },
            delegate(SteamStatsAndAchievements o, TAchievements ach){
                // Reports progress at each new multiple of 100 kills, up to 500; going from 299 to
                // 300 kills reports 300/500 once.
                o.indicate(ach, o.totalKills, ref o.totalKillsProgress, 100, 500);
            }
        ),
        new Achievement(TAchievements._10kCoins,
            delegate(SteamStatsAndAchievements o){
                return o.totalCoins >= 10000;
            },
            delegate(SteamStatsAndAchievements o, TAchievements ach){
                // Same as kills, in steps of 1000 coins toward 10000.
                o.indicate(ach, o.totalCoins, ref o.totalCoinsProgress, 1000, 10000);
            }
        ),
        new Achievement(TAchievements._10KillBatsFlying,
            delegate(SteamStatsAndAchievements o){
                return o.totalKillBatsFlying >= 10;
            }
        ),
        new Achievement(TAchievements._10KillBatsFigth,
            delegate(SteamStatsAndAchievements o){
                return o.numKillBatsFight >= 10;
            }
        ),

        new Achievement(TAchievements._26Levels,
            delegate(SteamStatsAndAchievements o){
                return o.numLevels >= 26;
            }
        ),
        new Achievement(TAchievements._78Chests,
            delegate(SteamStatsAndAchievements o){
                return o.numChests >= 78;
            }
        ),

        new Achievement(TAchievements.allAchievements,
            delegate(SteamStatsAndAchievements o){
                // Uses the numAchievements counter, which Update recounts only when it stores
                // stats, and which is also loaded from Steam.
                return o.numAchievements >= 68;
            }
        ),

        new Achievement(TAchievements.lvl_aGold, false),
        new Achievement(TAchievements.lvl_bGold, false),
        new Achievement(TAchievements.lvl_cGold, false),
        new Achievement(TAchievements.lvl_dGold, false),
        new Achievement(TAchievements.lvl_eGold, false),
        new Achievement(TAchievements.lvl_fGold, false),
        new Achievement(TAchievements.lvl_gGold, false),
        new Achievement(TAchievements.lvl_hGold, false),
        new Achievement(TAchievements.lvl_iGold, false),
        new Achievement(TAchievements.lvl_jGold, false),
        new Achievement(TAchievements.lvl_kGold, false),
        new Achievement(TAchievements.lvl_lGold, false),
        new Achievement(TAchievements.lvl_mGold, false),
        new Achievement(TAchievements.lvl_nGold, false),
        new Achievement(TAchievements.lvl_oGold, false),
        new Achievement(TAchievements.lvl_pGold, false),
        new Achievement(TAchievements.lvl_qGold, false),
        new Achievement(TAchievements.lvl_rGold, false),
        new Achievement(TAchievements.lvl_sGold, false),
        new Achievement(TAchievements.lvl_tGold, false),
        new Achievement(TAchievements.lvl_uGold, false),
        new Achievement(TAchievements.lvl_vGold, false),
        new Achievement(TAchievements.lvl_wGold, false),
        new Achievement(TAchievements.lvl_xGold, false),
        new Achievement(TAchievements.lvl_yGold, false),
        new Achievement(TAchievements.lvl_zGold, false)
    };

    /// <summary>
    /// Creates a GameObject with this component on first access and keeps it across scene loads;
    /// later accesses return that instance. Calling any static helper therefore creates it if
    /// needed.
    /// </summary>
    public static SteamStatsAndAchievements singleton
    {
        get
        {
            if (_singleton == null)
            {
                _singleton = new GameObject("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();
                DontDestroyOnLoad(_singleton.gameObject);
            }
            return _singleton;
        }
    }

    /// <summary>
    /// Without Steam initialized, nothing is registered and the component stays idle. Otherwise the
    /// app id used to filter callbacks is recorded and the three handlers are registered.
    /// </summary>
    private void OnEnable()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }

        gameID = new CGameID(SteamUtils.GetAppID());

        _userStatsReceived = Callback<UserStatsReceived_t>.Create(onUserStatsReceived);
        _userStatsStored = Callback<UserStatsStored_t>.Create(onUserStatsStored);
        _userAchievementStored = Callback<UserAchievementStored_t>.Create(onAchievementStored);

        // These need to be reset to get the stats upon an Assembly reload in the editor.
        bRequestedStats = false;
        bStatsValid = false;
    }

    private void Update()
    {

        if (!SteamManager.Initialized)
        {
            return;
        }

        // Requests again on every frame until RequestCurrentStats returns true; the values
        // themselves arrive later in onUserStatsReceived.
        if (!bRequestedStats)
        {
            // Is Steam Loaded? if no, can't get stats, done
            if (!SteamManager.Initialized)
            {
                bRequestedStats = true;
                return;
            }

            // If yes, request our stats
            bool bSuccess = SteamUserStats.RequestCurrentStats();

            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just ask again later.
            bRequestedStats = bSuccess;
        }

        // Nothing below runs before Steam's stats have been received, so counters are not pushed
        // before they were loaded.
        if (!bStatsValid)
            return;

        // Achievement code...

        foreach (var a in vAchievements)
        {
            // Unlocking sets bStoreStats, so the store block below runs in this same frame.
            if (a.achieved) continue;
            if (a.query == null) continue;

            if (a.query(this))
            {
                unlockAchievement(a);
            }
            else if (a.indicate != null)
            {
                a.indicate(this, a.achievementID);
            }
        }

        if (bStoreStats)
        {
            // The achieved entries are recounted just before writing, so the stored
            // numAchievements matches the flags at that moment.
            numAchievements = 0;
            foreach (var a in vAchievements)
            {
                if (a.achieved)
                {
                    numAchievements++;
                }
            }

            // Stat names are TStats member names, so they must match the stat names registered for
            // the game on Steam.
            SteamUserStats.SetStat(TStats.totalKills.ToString(), totalKills);
            SteamUserStats.SetStat(TStats.totalCoins.ToString(), totalCoins);
            SteamUserStats.SetStat(TStats.totalKillBatsFlying.ToString(), totalKillBatsFlying);
            SteamUserStats.SetStat(TStats.numKillBatsFight.ToString(), numKillBatsFight);
            SteamUserStats.SetStat(TStats.numLevels.ToString(), numLevels);
            SteamUserStats.SetStat(TStats.numChests.ToString(), numChests);
            SteamUserStats.SetStat(TStats.numAchievements.ToString(), numAchievements);
            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            bStoreStats = !bSuccess;
        }
    }

    /// <summary>
    /// Does nothing for an entry that is already marked. Otherwise it also flags a store, so the
    /// next Update commits the unlock with StoreStats.
    /// </summary>
    public void unlockAchievement(Achievement achievement)
    {
        if (achievement.achieved)
            return;

        // mark it down
        achievement.achieved = true;

        // unlock it, this will also immediately send it to Steam
        SteamUserStats.SetAchievement(achievement.achievementID.ToString());

        bStoreStats = true;
    }

    /// <summary>
    /// Reports progress only when the total enters a new multiple of div; the first call only seeds
    /// divProgress. Example with div 1000 and max 10000: seeding at 2400 coins gives 2; reaching
    /// 3000 gives p=3, so 3000/10000 is reported and divProgress becomes 3; more coins below 4000
    /// report nothing.
    /// </summary>
    public void indicate(TAchievements ach, int total, ref int divProgress, int div, int max)
    {
        int p = total / div;

        if (divProgress < 0)
        {
            divProgress = p;
        }
        else if (p > 0 && p > divProgress)
        {
            divProgress = p;
            SteamUserStats.IndicateAchievementProgress(ach.ToString(), (uint)total, (uint)max);
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: We have stats data from Steam. It is authoritative, so update
    //			our data with those results now.
    //-----------------------------------------------------------------------------
    private void onUserStatsReceived(UserStatsReceived_t pCallback)
    {
        // Only a successful result for this game's id loads data. It marks the stats valid, then
        // replaces each achieved flag and all seven counters with Steam's values, discarding
        // anything held locally. A failed achievement lookup only logs a warning.
        if (!SteamManager.Initialized)
        {
            return;
        }

        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)gameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                bStatsValid = true;

                // load achievements

                foreach (var a in vAchievements)
                {
                    bool ret = SteamUserStats.GetAchievement(a.achievementID.ToString(), out a.achieved);
                    if (ret)
                    {
                        continue;
                    }
                    else
                    {
                        Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + a.achievementID.ToString() + "\nIs it registered in the Steam Partner site?");
                    }
                }

                // load stats
                SteamUserStats.GetStat(TStats.totalKills.ToString(), out totalKills);
                SteamUserStats.GetStat(TStats.totalCoins.ToString(), out totalCoins);
                SteamUserStats.GetStat(TStats.totalKillBatsFlying.ToString(), out totalKillBatsFlying);
                SteamUserStats.GetStat(TStats.numKillBatsFight.ToString(), out numKillBatsFight);
                SteamUserStats.GetStat(TStats.numLevels.ToString(), out numLevels);
                SteamUserStats.GetStat(TStats.numChests.ToString(), out numChests);
                SteamUserStats.GetStat(TStats.numAchievements.ToString(), out numAchievements);
            }
            else
            {
                Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Our stats data was stored!
    //-----------------------------------------------------------------------------
    private void onUserStatsStored(UserStatsStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)gameID == pCallback.m_nGameID)
        {
            // Success needs no action; the empty branch only keeps it out of the failure log
            // below.
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
            }
            else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
            {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                Debug.Log("StoreStats - some failed to validate");
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                // With an OK result and this game's id, the handler passes both of its checks and
                // reloads everything.
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)gameID;
                onUserStatsReceived(callback);
            }
            else
            {
                Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    private void onAchievementStored(UserAchievementStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)gameID == pCallback.m_nGameID)
        {
            // Zero max progress is treated as a full unlock and anything else as a progress
            // notice; both are only logged.
            if (0 == pCallback.m_nMaxProgress)
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
            }
            else
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
            }
        }
    }

    /// <summary>
    /// Draws a debug panel with GUILayout, so it must be called during an OnGUI pass. The counters
    /// appear on the left; on the right are a reset button and a checklist of the entries that have
    /// debug set.
    /// </summary>
    public void Render()
    {
        if (!SteamManager.Initialized)
        {
            GUILayout.Label("Steamworks not Initialized");
            return;
        }

        GUILayout.Space(90);
        GUILayout.Label("totalKills: " + totalKills);
        GUILayout.Label("totalCoins: " + totalCoins);
        GUILayout.Label("totalKillBatsFlying: " + totalKillBatsFlying);
        GUILayout.Label("numKillBatsFight: " + numKillBatsFight);
        GUILayout.Label("numLevels: " + numLevels);
        GUILayout.Label("numChests: " + numChests);
        GUILayout.Label("numAchievements: " + numAchievements);

        GUILayout.BeginArea(new Rect(Screen.width - 208, 0, 200, 800));
        GUILayout.Space(90);
        // Clears every stat and achievement on Steam, asks for fresh values, and zeroes local
        // counters and the save through onGameStateChange. Local achieved flags change only when
        // the reloaded stats arrive.
        if (GUILayout.Button("Reset Achievements"))
        {
            SteamUserStats.ResetAllStats(true);
            SteamUserStats.RequestCurrentStats();

            onGameStateChange(TGameState.gameReset);
        }

        foreach (var a in vAchievements)
        {
            if (!a.debug) continue;
            GUILayout.Label((a.achieved ? "[X] " : "[  ] ") + a.achievementID.ToString());
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// The lookup is by enum value, so it relies on vAchievements following TAchievements order.
    /// Calls are ignored until stats are loaded, as the received stats would overwrite the flag.
    /// </summary>
    public static void unlockAchievement(TAchievements achievement)
    {
        if (!singleton.bStatsValid)
            return;
        singleton.unlockAchievement(singleton.vAchievements[(int)achievement]);

    }

    /// <summary>
    /// Adds to the running coin total and schedules a store; ignored until stats are loaded,
    /// because the received stats would overwrite the sum.
    /// </summary>
    public static void addCoin(int n)
    {
        if (!singleton.bStatsValid)
            return;

        singleton.totalCoins += n;
        singleton.bStoreStats = true;
    }

    /// <summary>
    /// Same rules as addCoin, applied to the kill total.
    /// </summary>
    public static void addKill(int n)
    {
        if (!singleton.bStatsValid)
            return;
        singleton.totalKills += n;
        singleton.bStoreStats = true;
    }

    /// <summary>
    /// Stores only when the level count actually changes, so repeated calls with the same n cause
    /// no Steam write.
    /// </summary>
    public static void setLevels(int n)
    {
        if (!singleton.bStatsValid)
            return;

        if (singleton.numLevels == n)
            return;

        singleton.numLevels = n;
        singleton.bStoreStats = true;
    }

    /// <summary>
    /// Same change-only rule, applied to the chest count.
    /// </summary>
    public static void setChests(int n)
    {
        if (!singleton.bStatsValid)
            return;
        if (singleton.numChests == n)
            return;

        singleton.numChests = n;
        singleton.bStoreStats = true;
    }

    /// <summary>
    /// gameReset zeroes every counter and calls SaveMaster.reset, without touching the achieved
    /// flags; numAchievements is recounted from them at the next store. Any other state adds one
    /// level and two chests and unlocks oneSecret, plus 350 coins for gameColetar, or 35 kills and
    /// diedNear for any other value. Every accepted call flags a store.
    /// </summary>
    public void onGameStateChange(TGameState gameState)
    {
        if (!bStatsValid)
            return;

        if (gameState == TGameState.gameReset)
        {
            totalCoins = 0;
            totalKills = 0;
            totalKillBatsFlying = 0;
            numKillBatsFight = 0;
            numLevels = 0;
            numChests = 0;
            numAchievements = 0;

            SaveMaster.reset();

        }
        else
        {

            if (gameState == TGameState.gameColetar)
            {
                totalCoins += 350;
            }
            else
            {
                totalKills += 35;
                unlockAchievement(TAchievements.diedNear);
            }

            numLevels++;
            numChests += 2;


            unlockAchievement(TAchievements.oneSecret);
        }

        bStoreStats = true;
    }
}
