using System.Collections.Generic;

/// <summary>
/// Records of the level being played, read at its end for the level's challenges.
/// </summary>
public class StatsCurrent {
	public static StatsCurrent singleton = new StatsCurrent();
	/// <summary>
	/// Set by Bow.fire: the hero was in the air when the last arrow left.
	/// </summary>
	public static bool bPlayerFlying;
	public static int numPayLifes;

	public int hits, coins, kills, views, bats, arrows, useLifes;
	/// <summary>
	/// Counted by each enemy's Start.
	/// </summary>
	public int maxEnemies;
	public List<uint> lureBats = new List<uint>();
	public List<uint> killBatsFlying = new List<uint>();
	public List<uint> killBatsFight = new List<uint>();

	/// <summary>
	/// fresh: new records. Otherwise (reload at a save statue) the records so far are kept, as what
	/// happened stays done; only the enemy counts restart, since the reloaded scene counts its
	/// enemies again and brings back those killed after the save.
	/// </summary>
	public static void init(bool fresh) {
		if (fresh) {
			singleton = new StatsCurrent();
			numPayLifes = 0;
		} else {
			singleton.maxEnemies = 0;
			singleton.kills = 0;
			singleton.bats = 0;
		}
		bPlayerFlying = false;
	}

	public static void setHit(int n) {
		singleton.hits += n;
	}
	public static void addCoin(int n) {
		singleton.coins += n;
		SteamStatsAndAchievements.addCoin(n);
	}
	public static void addKill(int n) {
		singleton.kills += n;
		SteamStatsAndAchievements.addKill(n);
	}
	/// <summary>
	/// An enemy saw the hero.
	/// </summary>
	public static void setView() {
		singleton.views++;
	}
	/// <summary>
	/// A bat is in the level.
	/// </summary>
	public static void setBat() {
		singleton.bats++;
	}
	public static void setLureBat(uint unicId) {
		if (!singleton.lureBats.Contains(unicId)) singleton.lureBats.Add(unicId);
	}
	/// <summary>
	/// awake: the bat had woken and was chasing. Each bat counts once, also after a reload; the
	/// Steam totals are stored with the kill addKill reported just before.
	/// </summary>
	public static void setKillBat(bool awake, uint unicId) {
		SteamStatsAndAchievements steam = SteamStatsAndAchievements.singleton;
		if (bPlayerFlying && !singleton.killBatsFlying.Contains(unicId)) {
			singleton.killBatsFlying.Add(unicId);
			steam.totalKillBatsFlying++;
		}
		if (awake && !singleton.killBatsFight.Contains(unicId)) {
			singleton.killBatsFight.Add(unicId);
			steam.numKillBatsFight++;
		}
	}
	public static void addArrow(int n) {
		singleton.arrows += n;
	}
	/// <summary>
	/// A heart was picked up.
	/// </summary>
	public static void setUseLife() {
		singleton.useLifes++;
	}

	/// <summary>
	/// Called before SaveMaster.loadNextLevel, so currentLevel is still the finished level.
	/// </summary>
	public static void checkAchievements_endLevel(bool gold) {
		StatsCurrent s = singleton;
		SteamStatsAndAchievements.unlockAchievement(TAchievements.lvl_a + SaveMaster.currentLevel);
		if (gold) SteamStatsAndAchievements.unlockAchievement(TAchievements.lvl_aGold + SaveMaster.currentLevel);
		if (s.hits == 0) SteamStatsAndAchievements.unlockAchievement(TAchievements.noDamage);
		if (s.coins == 0) SteamStatsAndAchievements.unlockAchievement(TAchievements.noCoins);
		if (s.lureBats.Count == 0) SteamStatsAndAchievements.unlockAchievement(TAchievements.noLureBats);
		if (s.views == 0) SteamStatsAndAchievements.unlockAchievement(TAchievements.stealth);
		if (s.arrows == 0) SteamStatsAndAchievements.unlockAchievement(TAchievements.noShot);
		if (s.maxEnemies > 0 && s.kills >= s.maxEnemies) SteamStatsAndAchievements.unlockAchievement(TAchievements.killAll);
	}
}
