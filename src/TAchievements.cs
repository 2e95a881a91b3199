/// <summary>
/// Steam achievement names, in the order of SteamStatsAndAchievements.vAchievements (it is indexed
/// by the enum value). lvl_a + level and lvl_aGold + level give a level's entries.
/// </summary>
public enum TAchievements
{
    lvl_a, lvl_b, lvl_c, lvl_d, lvl_e, lvl_f, lvl_g, lvl_h, lvl_i, lvl_j, lvl_k, lvl_l, lvl_m,
    lvl_n, lvl_o, lvl_p, lvl_q, lvl_r, lvl_s, lvl_t, lvl_u, lvl_v, lvl_w, lvl_x, lvl_y, lvl_z,
    diedNear,
    _50off, noDamage, noCoins, noLureBats, stealth, noShot, killAll, oneSecret, _99x,
    _500kills, _10kCoins, _10KillBatsFlying, _10KillBatsFigth, _26Levels, _78Chests,
    allAchievements,
    lvl_aGold, lvl_bGold, lvl_cGold, lvl_dGold, lvl_eGold, lvl_fGold, lvl_gGold, lvl_hGold, lvl_iGold,
    lvl_jGold, lvl_kGold, lvl_lGold, lvl_mGold, lvl_nGold, lvl_oGold, lvl_pGold, lvl_qGold, lvl_rGold,
    lvl_sGold, lvl_tGold, lvl_uGold, lvl_vGold, lvl_wGold, lvl_xGold, lvl_yGold, lvl_zGold
}
