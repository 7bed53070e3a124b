using System;



/// <summary>
/// Text helpers shared by the canvases.
/// </summary>
public class Utilities {
	/// <summary>
	/// Description of each day's award, indexed by day 1 to 15; slot 0 is unused.
	/// </summary>
	public static string[] awardDesc = {
		string.Empty,
		"Day 1: 100 Gold",
		"Day 2: 5 Scoops",
		"Day 3: 500 Gold",
		"Day 4: 10 Scoops",
		"Day 5: 1,000 Gold",
		"Day 6: 15 Scoops",
		"Day 7: 2,500 Gold",
		"Day 8: 20 Scoops",
		"Day 9: 5,000 Gold",
		"Day 10: 25 Scoops",
		"Day 11: 10,000 Gold",
		"Day 12: 30 Scoops",
		"Day 13: 25,000 Gold",
		"Day 14: 40 Scoops",
		"Day 15: 50 Scoops And A Rainbow Token",
	};

	private static readonly string[] shortSuffixes = { "K", "M", "B", "T" };

	/// <summary>Seconds as HH:MM:SS; 5400 gives "01:30:00".</summary>
	public static string DisplayElapsed(long seconds) {
		return (seconds / 3600).ToString("D2") + ":" + (seconds / 60 % 60).ToString("D2") + ":" + (seconds % 60).ToString("D2");
	}

	/// <summary>
	/// Below 1000 the whole number, else two decimals and K, M, B or T: 12500 gives "12.50K" and
	/// 2345678 "2.35M".
	/// </summary>
	public static string ToShortString(double value) {
		if (value < 1000) {
			return ToTruncString(value);
		}
		int suffix = 0;
		value = value / 1000;
		while (value >= 1000 && suffix < shortSuffixes.Length - 1) {
			value = value / 1000;
			suffix++;
		}
		return value.ToString("F2") + shortSuffixes[suffix];
	}

	/// <summary>Drops the fraction: 3.7 gives "3".</summary>
	public static string ToTruncString(double value) {
		return Math.Truncate(value).ToString("F0");
	}
}
