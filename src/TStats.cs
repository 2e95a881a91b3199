/// <summary>
/// Steam stat names: each name is passed to SetStat/GetStat as is.
/// </summary>
public enum TStats { totalKills, totalCoins, totalKillBatsFlying, numKillBatsFight, numLevels, numChests, numAchievements }
