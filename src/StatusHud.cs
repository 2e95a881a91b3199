/*
 * Player status that mirrors HP, coins, keys and caps onto the HUD and records hits and coins in
 * StatsCurrent. The coin count is static and capped at 99, so every instance shares it and it
 * survives scene changes.
 */
using UnityEngine;

public class StatusHud : Status, IAddHit {
	private static int numCoins = 0;
	public int key = -1;
	[Header("References")]
	public HUD hud;

	//------------------------------------------------------------------------------------------
	public bool onAddHit(int n) {
		if(addHit(n)) {
			StatsCurrent.setHit(n);
			return true;
		}
		return false;
	}

	public override void changeHp() {
		if(hud) hud.setHeart(hp);
	}

	public bool payCoins(int cost) {
		if(numCoins < cost) return false;
		numCoins -= cost;
		hud.setCoin(numCoins);
		return true;
	}

	public void setKey(int n) {
		key = n;
		hud.setKey(n);
	}
	public bool useKey() {
		// Only a key value of exactly 1 can be used, and using it resets the key to -1, the
		// field's starting value.
		if(key != 1) return false;
		key = -1;
		hud.setKey(key);
		return true;
	}

	public void addCoin(int n) {
		StatsCurrent.addCoin(n);
		numCoins = Mathf.Clamp(numCoins + n, 0, 99);
		hud.setCoin(numCoins);
	}

	public void setCap(int n) {
		hud.setCaps(n);
	}
	public void addCap(int n) {
		// Each cap is worth 12 coins, so 9 caps alone add 108 coins, which clamp to 99.
		addCoin(n * 12);
		SavePoint.numCaps += n;
		hud.setCaps(SavePoint.numCaps);
	}
	public void flash() {
		hud.flash();
	}

	public void checkAchievements_endLevel() {
		if(numCoins == 99) {
			SteamStatsAndAchievements.unlockAchievement(TAchievements._99x);
		}
	}
	//------------------------------------------------------------------------------------------
}
