/*
 * Holds the game state as static fields with no methods. Example.LoadState assigns any of them by
 * name from a JSON file, and tests then overwrite single fields before a canvas is built. Because
 * the fields are static, a value stays from one load to the next unless the file sets it again.
 */
using System;
using System.Collections.Generic;



/// <summary>
/// The game state that the canvases read and write.
/// </summary>
public class MainController {
	// Daily award; DateTime.MinValue means no award has ever been taken.
	public static int lastAwardTakenNumber;
	public static DateTime lastAwardTakenDate;

	// Shop and token upgrades.
	public static List<GameUpgrades> gameUpgradeList = new List<GameUpgrades>();
	public static double[,] gameUpgradeCost;
	public static double balance;
	public static int scoops;
	public static int availableTokenTypes;
	public static double[,] tokenValue;
	public static int[] tokenMultiplierFactor;
	public static int maxTokenUpgradeLevel;

	// Settings.
	public static string versionInfo;
	public static int secondsSinceLastSave;
	public static float playMusicVolume;
	public static string playMusicFlag;
	public static string playMusicClip;

	// Stats.
	public static double totalAmtCollected;
	public static double totalMoneySpent;
	public static double rainbowThreshold;
	public static double newRainbowTokens;
	public static double totalRainbowTokensCollected;
	public static float bonusPerRainbowToken;
	public static int totalScoopsCollected;
	public static int totalScoopsSpent;
	public static int tokensCollected;
	public static int maxTokenNumber;
	public static int maxTokensOnScreen;
	public static int daysPlayed;
	public static int hoursPlayed;
	public static int minutesPlayed;
	public static int secondsPlayed;
	public static int highestLevelAchieved;
	public static int numberOfResets;
}
