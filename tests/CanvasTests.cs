/*
 * Checks what each canvas shows for a given game state by reading the scene objects that Example
 * builds, looked up by name. BuildCanvas clears the scene list first, so each lookup sees only the
 * current canvas's objects. The game state is not reset, though: a field that a test changes and
 * the state file does not set stays changed for later tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The canvas scripts read static game state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]



/// <summary>
/// Each test loads the sample state, changes what it needs, then builds the canvas and runs its
/// frames through the example, as the start command does.
/// </summary>
public class CanvasTests {

	/// <summary>
	/// The change runs after loading and before BuildCanvas, so it overrides the file and is
	/// already in place when Start runs; frames is the number of Update calls after Start.
	/// </summary>
	private static void Open(string canvas, Action change = null, int frames = 2) {
		Example.LoadState(Path.Combine(AppContext.BaseDirectory, "state.json"));
		change?.Invoke();
		Example.RunFrames(Example.BuildCanvas(canvas), frames);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects and returns null for an unknown name, so a hidden or
	/// missing object makes this throw. GetComponentInChildren lets a buy button's name reach the
	/// price Text parented under it.
	/// </summary>
	private static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponentInChildren<T>();
	}

	private static void AssertPrice(string button, string price, bool interactable) {
		Assert.Equal(price, Get<Text>(button).text);
		Assert.Equal(interactable, Get<Button>(button).interactable);
	}

	// Daily award calendar

	[Fact]
	public void AwardAfterDay15TakenYesterdayOffersDay1() {
		// Day 15 taken a day ago wraps the calendar round to day 1, which must be highlighted,
		// enlarged and claimable, with a countdown in the status text.
		Open("award", () => {
			MainController.lastAwardTakenNumber = 15;
			MainController.lastAwardTakenDate = DateTime.Now.AddDays(-1);
		});
		Assert.Equal(1f, Get<CanvasGroup>("Day01Box").alpha);
		Assert.NotEqual(1f, GameObject.Find("Day01Box").transform.localScale.x);
		Assert.True(Get<Button>("ClaimAwardButton").interactable);
		Assert.Equal("Press Claim Button Below To Earn This Award:\n\n" + Utilities.awardDesc[1], Get<Text>("AwardDescText").text);
		Assert.Matches(@"^\d\d:\d\d:\d\d\nLeft To Claim Current Award$", Get<Text>("AwardStatusText").text);
	}

	/// <summary>
	/// A null daysAgo sets DateTime.MinValue, the never-taken marker; the offered day is read from
	/// the static nextAwardToTake and from its box.
	/// </summary>
	[Theory]
	[InlineData(null, 0, 1)]	// never taken starts at day 1
	[InlineData(3, 14, 2)]		// 14 + 3 days elapsed wraps to 2
	public void AwardOffersTheDayThatTheElapsedDaysReach(int? daysAgo, int lastTaken, int expected) {
		Open("award", () => {
			MainController.lastAwardTakenNumber = lastTaken;
			MainController.lastAwardTakenDate = daysAgo == null ? DateTime.MinValue : DateTime.Now.AddDays(-daysAgo.Value);
		});
		Assert.Equal(expected, UpdateAwardCanvas.nextAwardToTake);
		Assert.Equal(1f, Get<CanvasGroup>("Day" + expected.ToString("D2") + "Box").alpha);
		Assert.Equal("Press Claim Button Below To Earn This Award:\n\n" + Utilities.awardDesc[expected], Get<Text>("AwardDescText").text);
		Assert.True(Get<Button>("ClaimAwardButton").interactable);
	}

	/// <summary>
	/// Taken today, claiming is off and the text previews the day after 15, which is day 1, while
	/// the day 15 box stays at scale 1.
	/// </summary>
	[Fact]
	public void AwardTakenTodayWaitsAndPreviewsTheNextDay() {
		Open("award", () => {
			MainController.lastAwardTakenNumber = 15;
			MainController.lastAwardTakenDate = DateTime.Now;
		});
		Assert.False(Get<Button>("ClaimAwardButton").interactable);
		Assert.EndsWith("\nUntil Next Award Available", Get<Text>("AwardStatusText").text);
		Assert.Equal("Come Back Tomorrow To Earn This Award:\n\n" + Utilities.awardDesc[1], Get<Text>("AwardDescText").text);
		Assert.Equal(1f, GameObject.Find("Day15Box").transform.localScale.x);
	}

	// Shop upgrade prices

	[Fact]
	public void ShopShowsEachUpgradesNextPrice() {
		// The expected strings match Utilities.ToShortString: 3000 divides once by 1000 to give
		// "3.00K", while 100 is below 1000 and stays whole.
		Open("game");
		AssertPrice("BuyUpgrade01", "100", true);
		AssertPrice("BuyUpgrade02", "3.00K", true);
	}

	[Fact]
	public void ShopEnablesOnlyWhatTheRightCurrencyAffords() {
		// Only the balance changes, so each scoops case depends on the scoops value in the state
		// file.
		Open("game", () => MainController.balance = 3000);
		AssertPrice("BuyUpgrade02", "3.00K", true);		// gold, exactly affordable
		AssertPrice("BuyUpgrade08", "12.00K", false);	// gold, short
		AssertPrice("BuyUpgrade04", "10", true);		// scoops, plain number
		AssertPrice("BuyUpgrade05", "160", false);		// scoops, short
		AssertPrice("BuyUpgrade03", string.Empty, false);	// gold at max level
		AssertPrice("BuyUpgrade06", string.Empty, false);	// scoops at max level
		Assert.Null(GameObject.Find("BuyUpgrade12"));	// the upgrade numbered 0 used no button
	}

	// Settings page

	[Fact]
	public void SettingsShowTheStoredState() {
		// The expected values come from the sample state file; the volume text uses the same P0
		// format as the check, so both follow the current culture.
		Open("settings");
		Assert.Equal("Version 1.0.0", Get<Text>("SettingsVersionText").text);
		Assert.Equal("4F2A9C31B7E05D68", Get<Text>("SettingsPlayFabIDText").text);
		Assert.Equal("Local Save\n12 Seconds Ago", Get<Text>("LocalSaveText").text);
		Assert.Equal(0.75f.ToString("P0"), Get<Text>("VolumeDisplayText").text);
		// Resources.Load returns a sprite only when a file of that name lies under the build
		// output's Resources folder, so these checks need those files next to the test build.
		Assert.Equal("selected", Get<Image>("Button - Epic").sprite.name);
		Assert.Equal("unselected", Get<Image>("Button - Bad Ass").sprite.name);
	}

	[Fact]
	public void SettingsLocalSaveWaitsFiveSecondsAndTheSliderTakesOverTheVolume() {
		// Only one frame runs here, so Start and a single Update see 5 seconds.
		Open("settings", () => MainController.secondsSinceLastSave = 5, 1);
		Assert.False(Get<Button>("LocalSaveButton").interactable);
		Assert.Equal(0.75f, Get<Slider>("MusicVolumeSlider").value);

		MainController.secondsSinceLastSave = 6;
		Get<Slider>("MusicVolumeSlider").value = 0.4f;
		// Reusing the script on the existing SettingsCanvas object, without a rebuild, keeps the
		// state left by Start and the first frame.
		Example.RunFrames(GameObject.Find("SettingsCanvas").GetComponent<UpdateSettingsCanvas>(), 1);
		Assert.True(Get<Button>("LocalSaveButton").interactable);
		Assert.Equal(0.4f, MainController.playMusicVolume);
	}

	[Fact]
	public void SettingsFollowSignInAndMusicChoice() {
		// Signed in to Google but not PlayFab, with music off and a clip name that matches no
		// button.
		Open("settings", () => {
			GP.googleConnected = true;
			GP.playFabConnected = false;
			MainController.playMusicFlag = "N";
			MainController.playMusicClip = "Unknown";
		});
		Assert.True(Get<Button>("AchievementsButton").interactable);
		Assert.Equal(string.Empty, Get<Text>("SettingsPlayFabIDText").text);
		Assert.False(Get<Button>("CloudSaveButton").interactable);
		Assert.False(Get<Button>("CloudRestoreButton").interactable);
		Assert.True(GameObject.Find("NoMusic").activeSelf);
		foreach (string clip in new[] { "Bad Ass", "Better Days", "Country Boy", "Epic", "Relaxing", "Sad Day", "Tomorrow", "Ukulele" }) {
			Assert.Equal("unselected", Get<Image>("Button - " + clip).sprite.name);
		}
	}

	// Stats page

	[Fact]
	public void StatsShowLifetimeFiguresAndClearMovingTokens() {
		Open("stats");
		Assert.Equal("12.50K", Get<Text>("CashOnHand").text);
		Assert.Equal("2.35M", Get<Text>("LifetimeGoldEarned").text);
		Assert.Equal("2h 0m 5s", Get<Text>("LifetimeTimePlayed").text);
		Assert.Equal("5%", Get<Text>("BonusPerRainbowToken").text);
		Assert.Equal("60%", Get<Text>("TotalRainbowTokensBonus").text);
		Assert.Equal("3", Get<Text>("NewRainbowTokens").text);
		// BuildCanvas added three active objects tagged MovingToken; a null result means the
		// canvas removed or hid every one of them.
		Assert.Null(GameObject.Find("MovingToken"));
	}

	/// <summary>
	/// Units are dropped only before the first nonzero unit; zeros after it stay, as in 1d 0h 0m
	/// 4s.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 0, 4, "1d 0h 0m 4s")]
	[InlineData(0, 0, 0, 9, "9s")]
	public void StatsTimePlayedLeavesOutLeadingZeroUnits(int days, int hours, int minutes, int seconds, string expected) {
		Open("stats", () => {
			MainController.daysPlayed = days;
			MainController.hoursPlayed = hours;
			MainController.minutesPlayed = minutes;
			MainController.secondsPlayed = seconds;
		});
		Assert.Equal(expected, Get<Text>("LifetimeTimePlayed").text);
	}

	// Token upgrade prices

	[Fact]
	public void TokenPriceIsDiscountedByTheUpgradeAtIndex10() {
		// 540 is the 600 full price of the next test less 10%, given the state file's level for
		// the upgrade at list index 10.
		Open("token");
		AssertPrice("BuyUpgrade01", "540", true);
	}

	[Fact]
	public void TokenPriceNeedsBalanceAndStopsAtMaxLevel() {
		// Level 0 removes the discount, so BuyUpgrade01 costs exactly the balance of 600 and is
		// enabled; the empty price of BuyUpgrade03 marks a token type at its top level.
		Open("token", () => {
			MainController.gameUpgradeList[10].currentLevel = 0;
			MainController.balance = 600;
		});
		AssertPrice("BuyUpgrade01", "600", true);
		AssertPrice("BuyUpgrade02", "15.00K", false);
		AssertPrice("BuyUpgrade03", string.Empty, false);
	}
}
