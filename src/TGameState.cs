/// <summary>
/// SteamStatsAndAchievements.onGameStateChange: gameReset clears the stats, gameColetar (collect)
/// adds coins, gameMatar (kill) adds kills.
/// </summary>
public enum TGameState { gameReset, gameColetar, gameMatar }
