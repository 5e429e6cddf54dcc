/*
 * Checks the menu scene through a Session that taps buttons by handler name and advances time with
 * wait steps. Assertions read UI alpha, text and scale, Shared.Instance, PlayerPrefs and the
 * session log. Many tests call Restart to prove a change was saved and not just shown. The store
 * declines payments unless a test sets StandardPurchasingModule.Instance().paysForTests. The tests
 * expect a fresh start to hold 5000 cash, with the second car, environments 2 and 3, and the hard
 * and insane difficulties locked.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Race opens car selection, and its buy-cash button opens the shop.
	/// PaidAdRemovalStopsTheRaceInterstitial shows that the Race tap also shows an interstitial
	/// unless ads are removed.
	/// </summary>
	static readonly string[] ToShop = { "tap OnRaceClick", "tap OnCarSelectionBuyCashClick" };
	/// <summary>
	/// The 0.3 s wait lets the more-buttons animation finish.
	/// MoreButtonsOpenAboveTheToggleAndCloseIntoIt checks positions after the same wait.
	/// </summary>
	static readonly string[] OpenMoreButtons = { "tap OnMoreButtonsClick", "wait 0.3" };

	[Fact]
	public void OpeningTheMenuShowsStartingCashLocksAndTriesSignIn()
	{
		var s = new Session();
		// Every cash label on every screen shows the starting 5000.
		foreach (string label in new[] { "cashAmount", "cashAmtLevel", "cashAmtShop", "cashAmtMode", "cashAmtDifficulty" })
			Assert.Equal("5000", Session.Text(label));
		Assert.Equal(1f, Session.Alpha("level2Locked"));
		Assert.Equal(1f, Session.Alpha("DifficultyInsaneLocked"));
		// The leaderboard id is stored in prefs at start even though sign-in fails in the session.
		Assert.Equal("com.example.oneway", UnityEngine.PlayerPrefs.GetString("AndroidLeaderboard1"));
		Assert.Contains("Login failed for some reason", s.log.ToString());
	}

	[Fact]
	public void SettingsSavedByBackAreRestoredOnTheNextStart()
	{
		var s = new Session();
		// Sound, music and replay are switched off and the second control scheme is picked. Back
		// saves these settings and returns to the main menu.
		s.Do("tap OnSettingsClick", "tap OnSettingsSoundClick", "tap OnSettingsMusicClick", "tap OnSettingsReplayClick",
			"tap OnSettingsControl02Click", "tap OnSettingsBackClick");
		Assert.Equal(1f, Session.Alpha("MainMenu"));
		Assert.Equal(0f, Session.Alpha("Settings"));
		// After Restart, each switched-off toggle has scale zero and the chosen one scale one, and
		// both listener and menu audio volume read 0.
		s.Restart();
		foreach (string off in new[] { "sound", "music", "replay", "control01" })
			Assert.Equal(Vector3.zero, Scale(off));
		Assert.Equal(Vector3.one, Scale("control02"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, s.Menu.GetComponent<AudioSource>().volume);
		Assert.Equal(0, PlayerPrefs.GetInt("ReplayState"));
	}

	[Fact]
	public void MoreButtonsOpenAboveTheToggleAndCloseIntoIt()
	{
		var s = new Session();
		// The first tap opens the buttons, so Facebook sits at y 93 after 0.3 s.
		s.Do("tap OnMoreButtonsClick", "wait 0.3");
		Assert.Equal(93f, GameObject.Find("Facebook").transform.localPosition.y);
		// The second tap closes them: each button shrinks to scale zero at the toggle's own local
		// position.
		s.Do("tap OnMoreButtonsClick", "wait 0.3");
		foreach (string button in new[] { "Facebook", "Rating", "NoAds", "Restore" })
		{
			Assert.Equal(Vector3.zero, Scale(button));
			Assert.Equal(GameObject.Find("MoreButtons").transform.localPosition, GameObject.Find(button).transform.localPosition);
		}
		// A third tap opens them again, so Restore is back to full scale.
		s.Do("tap OnMoreButtonsClick", "wait 0.3");
		Assert.Equal(Vector3.one, Scale("Restore"));
	}

	[Fact]
	public void DailyRewardPanelCountsDownToTheNextRewardWithoutPaying()
	{
		var s = new Session();
		// Convert.ToString stores the date in the current culture's text form. A play one hour ago
		// is not yet due a reward.
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-1)));
		s.Do("tap OpenDailyRewards", "wait 1");
		Assert.Equal(1f, Session.Alpha("RewardsScreen"));
		// 24 h minus the hour already passed, minus the running second, gives 22:59:ss.
		Assert.StartsWith("NEXT REWARD: 22:59:", Session.Text("RewardTimeLeft"));
		// Only counting down pays nothing.
		Assert.Equal(5000f, Shared.Instance.currency);
		s.Do("tap CloseDailyRewards");
		Assert.Equal(0f, Session.Alpha("RewardsScreen"));
	}

	// A claim 1 to 47 hours over a day pays once by streak day; 48 hours or more resets the streak.
	[Theory]
	[InlineData(25, 1, 100, 2)]
	[InlineData(25, 2, 200, 3)]
	[InlineData(25, 3, 400, 4)]
	[InlineData(47, 4, 800, 5)]
	[InlineData(25, 5, 1000, 6)]
	[InlineData(48, 3, 0, 1)]
	public void DailyRewardPaysTheStreakLadderOnceOrResetsAfterTwoDays(int hoursAgo, int prizeDay, int pay, int nextDay)
	{
		var s = new Session();
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-hoursAgo)));
		PlayerPrefs.SetInt("PrizeDay", prizeDay);
		s.Do("tap OpenDailyRewards", "wait 1");
		// From the rows: day 1 pays 100, day 2 pays 200, day 3 pays 400, day 4 pays 800 even at 47
		// h, and day 5 pays 1000, each storing the next day. 48 h after day 3 pays 0 and stores
		// day 1.
		Assert.Equal(5000f + pay, Shared.Instance.currency);
		Assert.Equal((5000 + pay).ToString(), Session.Text("cashAmount"));
		Assert.Equal(nextDay, PlayerPrefs.GetInt("PrizeDay"));
		// The paid cash is still on the label after Restart, so the payout was saved.
		s.Restart();
		Assert.Equal((5000 + pay).ToString(), Session.Text("cashAmount"));
	}

	[Fact]
	public void CarArrowsWrapThroughSevenCarsWithBarsAndPricesAndPaintsWrapToo()
	{
		var s = new Session();
		// From the starting car, Right wraps to 07 (price 60000, speed bar 0.6). Two Lefts step
		// through the car between them to reach 02 (price 3000, bar 0.4). One Right then goes back
		// to that middle car, which shows no lock.
		s.Do("tap OnRaceClick", "tap onCarChangeRight");
		Assert.Equal("07", PlayerPrefs.GetString("SelectedCar"));
		Assert.Equal("60000", Session.Text("carLockLabel"));
		Assert.Equal(0.6f, Session.Find<UISprite>("speedBar0").fillAmount, 3);
		s.Do("tap onCarChangeLeft", "tap onCarChangeLeft");
		Assert.Equal("02", PlayerPrefs.GetString("SelectedCar"));
		Assert.Equal("3000", Session.Text("carLockLabel"));
		Assert.Equal(0.4f, Session.Find<UISprite>("speedBar0").fillAmount, 3);
		s.Do("tap onCarChangeRight");
		Assert.Equal(0f, Session.Alpha("carLock"));
		// Paints wrap the same way. Right shows a locked paint priced 1000, and Left returns to an
		// unlocked one.
		s.Do("tap onCarPaintChangeRight");
		Assert.Equal(1f, Session.Alpha("carLock"));
		Assert.Equal("1000", Session.Text("carLockLabel"));
		s.Do("tap onCarPaintChangeLeft");
		Assert.Equal(0f, Session.Alpha("carLock"));
	}

	// Next takes no tap while the shown car or paint is locked.
	[Theory]
	[InlineData("onCarChangeLeft", 3000)]
	[InlineData("onCarPaintChangeLeft", 500)]
	public void BuyingTheShownCarOrPaintTakesItsPriceAndFreesNextElseOpensBuyCash(string select, int price)
	{
		var s = new Session();
		// Left on the car picks the locked second car, and Left on the paint picks a locked paint.
		// Either way Next is refused and the refusal is logged.
		s.Do("tap OnRaceClick", "tap " + select, "tap OnCarSelectionNextClick");
		Assert.Contains("OnCarSelectionNextClick: button disabled", s.log.ToString());
		Assert.Equal(1f, Session.Alpha("CarSelection"));
		Assert.Equal(price.ToString(), Session.Text("carLockLabel"));
		// One coin short: Yes opens the buy-cash screen and the item stays locked.
		Shared.Instance.currency = price - 1;
		s.Do("tap carUnlockClicked", "tap popupYesClicked");
		Assert.Equal(1f, Session.Alpha("BuyCashSelection"));
		Assert.Equal(1f, Session.Alpha("carLock"));
		s.Do("tap OnBuyCashBackClick");
		// Exactly the price: the buy takes cash to 0, hides the lock and lets Next reach the mode
		// screen.
		Shared.Instance.currency = price;
		s.Do("tap carUnlockClicked", "tap popupYesClicked");
		Assert.Equal(0f, Session.Alpha("BuyCashSelection"));
		Assert.Equal(0f, Session.Alpha("carLock"));
		Assert.Equal("0", Session.Text("cashAmount"));
		s.Do("tap OnCarSelectionNextClick");
		Assert.Equal(1f, Session.Alpha("GameMode"));
		// After Restart the bought car's or paint's price string reads "0".
		s.Restart();
		Assert.Equal("0", select == "onCarChangeLeft" ? Shared.Instance.carLocked[1] : Shared.Instance.carColor[1]);
	}

	[Fact]
	public void ALockedCarsPaintIsNotSoldBeforeTheCar()
	{
		var s = new Session();
		// Paint Left and then car Left show the locked second car.
		s.Do("tap OnRaceClick", "tap onCarPaintChangeLeft", "tap onCarChangeLeft");
		// 1500 would cover the 1000 paint but not the 3000 car, so nothing is bought: buy-cash
		// opens and both the cash and the paint's price stay.
		Shared.Instance.currency = 1500;
		s.Do("tap carUnlockClicked", "tap popupYesClicked");
		Assert.Equal(1f, Session.Alpha("BuyCashSelection"));
		Assert.Equal(1500f, Shared.Instance.currency);
		Assert.Equal("1000", Shared.Instance.carColor[1]);
	}

	[Fact]
	public void BoughtSpeedUpgradeRaisesTheNextRacesTopSpeed()
	{
		var s = new Session();
		// The first speed tier costs 1000 (5000 to 4000), and the label moves on to the next
		// tier's 2000.
		s.Do("tap OnRaceClick", "tap upgradeSpeed", "tap popup2YesClicked");
		Assert.Equal("4000", Session.Text("cashAmount"));
		Assert.Equal("2000", Session.Text("powerUpLabel1"));
		s.Do("tap OnCarSelectionBackClick");
		// The race car's top speed is the base 0.6 plus the 0.05 tier.
		s.StartRace();
		Assert.Equal(0.65f, s.Car.MaxSpeed, 4);
	}

	// At each tier: one coin short opens the buy-cash screen; the price buys the tier.
	[Theory]
	[InlineData("upgradeSpeed", "powerUpLabel1", 0, 0.6f, 0.05f, 0.05f)]
	[InlineData("upgradeHandling", "powerUpLabel2", 1, 5f, 1f, 0.5f)]
	[InlineData("upgradeBraking", "powerUpLabel3", 2, 0.006f, 0.0015f, 0.0015f)]
	public void UpgradeTiersCost1000_2000_3000ThenShowMax(string button, string label, int stat, float value, float first, float later)
	{
		var s = new Session();
		s.Do("tap OnRaceClick");
		// At each tier cash is set to the price minus one, then to the exact price, so a buy
		// always ends at 0. value adds first at tier 1 and later after that. Handling goes 5, 6,
		// 6.5, 7 and braking goes 0.006, 0.0075, 0.009, 0.0105.
		for (int tier = 1; tier <= 3; tier++)
		{
			Assert.Equal((1000 * tier).ToString(), Session.Text(label));
			Shared.Instance.currency = 1000 * tier - 1;
			s.Do("tap " + button);
			// When cash is short, buy-cash opens instead of the confirm popup.
			Assert.Equal(1f, Session.Alpha("BuyCashSelection"));
			Assert.Equal(0f, Session.Alpha("popup2"));
			s.Do("tap OnBuyCashBackClick");
			Shared.Instance.currency = 1000 * tier;
			s.Do("tap " + button);
			Assert.Equal(1f, Session.Alpha("popup2"));
			s.Do("tap popup2YesClicked");
			value += tier == 1 ? first : later;
			Assert.Equal(0f, Shared.Instance.currency);
			Assert.Equal(value, Stat(stat), 0.00001f);
		}
		// After three tiers the label reads MAX, and Restart keeps both the label and the stat.
		Assert.Equal("MAX", Session.Text(label));
		s.Restart();
		Assert.Equal("MAX", Session.Text(label));
		Assert.Equal(value, Stat(stat), 0.00001f);
	}

	/// <summary>
	/// Reads the first entry of the chosen text array in Shared (0 speed, 1 handling, 2 braking)
	/// and parses it as a float.
	/// </summary>
	static float Stat(int stat) { return float.Parse(new[] { Shared.Instance.carVelocity, Shared.Instance.carHandling, Shared.Instance.carBraking }[stat][0]); }

	[Fact]
	public void ChosenModeDifficultyAndEnvironmentStartTheRaceThere()
	{
		var s = new Session();
		// 15000 is exactly the insane price 10000 plus environment 2 at 5000, as priced in the
		// unlock theory below.
		Shared.Instance.currency = 15000;
		// The first Insane tap opens the buy popup, Yes buys, and the second tap picks insane. The
		// level button repeats the same three steps.
		s.Do("tap OnRaceClick", "tap OnCarSelectionNextClick", "tap GameMode2",
			"tap OnDifficultyInsaneClick", "tap onDifficultyPopupYes", "tap OnDifficultyInsaneClick");
		Assert.Equal(3, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(1f, Session.Alpha("LevelSelection"));
		s.Do("tap OnLevelSelectionNextClick2", "tap onLevelPopupYes", "tap OnLevelSelectionNextClick2");
		// GameMode2 gives mode 2, and level button 2 makes Env02 the only active environment.
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.Equal(2, Shared.Instance.mode);
		Assert.True(Session.Active("Env02"));
		Assert.False(Session.Active("Env01"));
	}

	[Theory]
	[InlineData("OnLevelSelectionNextClick2", "onLevelPopupYes", "popupLevel", "level2Locked", 5000)]
	[InlineData("OnLevelSelectionNextClick3", "onLevelPopupYes", "popupLevel", "level3Locked", 10000)]
	[InlineData("OnDifficultyHardClick", "onDifficultyPopupYes", "popupDifficulty", "DifficultyHardLocked", 5000)]
	[InlineData("OnDifficultyInsaneClick", "onDifficultyPopupYes", "popupDifficulty", "DifficultyInsaneLocked", 10000)]
	public void LevelAndDifficultyUnlocksTakeTheirPriceElseOpenBuyCashWhereTheHiddenYesDoesNothing(string button, string yes, string popup, string locked, int price)
	{
		var s = new Session();
		// Level buttons sit behind the difficulty screen, so those rows also tap Normal, which
		// goes on without a purchase here.
		string[] toScreen = button.StartsWith("OnLevel") ? new[] { "tap GameMode1", "tap OnDifficultyNormalClick" } : new[] { "tap GameMode1" };
		Shared.Instance.currency = price - 1;
		s.Do(Session.ToModes);
		s.Do(toScreen);
		// One coin short: buy-cash opens instead of the popup, and the Yes tap lands on a hidden
		// button, is logged and spends nothing.
		s.Do("tap " + button, "tap " + yes);
		Assert.Equal(1f, Session.Alpha("BuyCashSelection"));
		Assert.Equal(0f, Session.Alpha(popup));
		Assert.Contains(yes + ": button hidden", s.log.ToString());
		Assert.Equal(price - 1, Shared.Instance.currency);
		Assert.Equal(1f, Session.Alpha(locked));
		// After Restart cash is the exact price: the popup shows, Yes spends cash to 0 and
		// unlocks, and a second Restart keeps the unlock.
		s.Restart();
		Shared.Instance.currency = price;
		s.Do(Session.ToModes);
		s.Do(toScreen);
		s.Do("tap " + button);
		Assert.Equal(1f, Session.Alpha(popup));
		s.Do("tap " + yes);
		Assert.Equal("0", Session.Text("cashAmount"));
		Assert.Equal(0f, Session.Alpha(locked));
		s.Restart();
		Assert.Equal(0f, Session.Alpha(locked));
	}

	[Fact]
	public void ChallengeNextStartsTheRaceInChallengeMode()
	{
		var s = new Session();
		s.Do(Session.ToModes);
		// Challenge mode shows its own popup before the race starts.
		s.Do("tap GameMode5");
		Assert.Equal(1f, Session.Alpha("challngePopUp"));
		s.Do("tap ChallengeNextClicked");
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.True(Shared.Instance.isChallengeMode);
		Assert.True(Session.Active("Challenge"));
	}

	// Each purchase button, onMultiplierPurchase too, reaches the store.
	[Theory]
	[InlineData("on25000Click", "com.jalvatro.carracingchellenge25000")]
	[InlineData("onUnlockAllClick", "unlock")]
	[InlineData("onAdsPurchase", "noads")]
	[InlineData("onMultiplierPurchase", "multiplier")]
	public void UnpaidPurchaseReachesTheStoreAndGrantsNothing(string button, string product)
	{
		// Without paysForTests the store declines. The in-app popup shows, OnPurchaseFailed runs,
		// and no cash, car or ad-removal value 6676 is granted.
		var s = new Session();
		s.Do(ToShop);
		s.Do("tap " + button);
		Assert.Equal(1f, Session.Alpha("popupInapp"));
		Assert.Contains("payment for " + product + " declined", s.log.ToString());
		Assert.Contains("OnPurchaseFailed", s.log.ToString());
		Assert.Equal(5000f, Shared.Instance.currency);
		Assert.Equal("3000", Shared.Instance.carLocked[1]);
		Assert.NotEqual(6676, PlayerPrefs.GetInt("Re112233"));
	}

	[Theory]
	[InlineData("on25000Click", 32000)]
	[InlineData("on60000Click", 67000)]
	[InlineData("on120000Click", 127000)]
	[InlineData("on250000Click", 257000)]
	[InlineData("on400000Click", 407000)]
	[InlineData("onMultiplierPurchase", 14000)]
	public void PaidCoinPacksAddTheirCoinsAndTheMultiplierDoublesThem(string button, int cash)
	{
		var s = new Session();
		// With paysForTests the store pays. Each pack adds its coins to 7000, so 25000 gives
		// 32000, while the multiplier doubles 7000 to 14000. Restart shows the amount was kept.
		StandardPurchasingModule.Instance().paysForTests = true;
		Shared.Instance.currency = 7000;
		s.Do(ToShop);
		s.Do("tap " + button);
		Assert.Equal(cash, Shared.Instance.currency);
		s.Restart();
		Assert.Equal(cash.ToString(), Session.Text("cashAmount"));
	}

	[Fact]
	public void PaidUnlockAllOwnsEveryCar()
	{
		var s = new Session();
		StandardPurchasingModule.Instance().paysForTests = true;
		s.Do(ToShop);
		// Every car's price string becomes "0", and after Restart the car reached with Right shows
		// no lock.
		s.Do("tap onUnlockAllClick");
		Assert.All(Shared.Instance.carLocked, price => Assert.Equal("0", price));
		s.Restart();
		s.Do("tap OnRaceClick", "tap onCarChangeRight");
		Assert.Equal(0f, Session.Alpha("carLock"));
	}

	[Fact]
	public void PaidAdRemovalStopsTheRaceInterstitial()
	{
		var s = new Session();
		StandardPurchasingModule.Instance().paysForTests = true;
		s.Do(OpenMoreButtons);
		// Ad removal saves 6676 under Re112233. After Restart the ads button is disabled, and Race
		// opens car selection with no interstitial.
		s.Do("tap onAdsPurchase");
		Assert.Equal(6676, PlayerPrefs.GetInt("Re112233"));
		s.Restart();
		Assert.False(Session.Find<UIButton>("adsButton").enabled);
		s.Do("tap OnRaceClick");
		Assert.Empty(InterstitialAd.shown);
		Assert.Equal(1f, Session.Alpha("CarSelection"));
	}

	[Fact]
	public void RaceShowsAnInterstitialAndRewardVideoAUnityAd()
	{
		var s = new Session();
		// The interstitial comes from the Race tap inside ToShop, and the Unity ad comes from
		// showRewardVideo.
		s.Do(ToShop);
		s.Do("tap showRewardVideo");
		Assert.Equal(new[] { "YOUR_ANDROID_AD_UNIT_ID" }, InterstitialAd.shown);
		Assert.Equal(1, Advertisement.shownCount);
	}

	[Fact]
	public void RestoreReachesThePurchaserWhichSaysItIsNotSupportedHere()
	{
		var s = new Session();
		s.Do(OpenMoreButtons);
		// Restore is reached through the more buttons, and the purchaser logs that restoring is
		// not supported on this platform.
		s.Do("tap onRestore");
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform", s.log.ToString());
	}

	[Fact]
	public void RatePopupShowsOnTheSecondLaunchOnly()
	{
		var s = new Session();
		// The first launch shows no rate popup, and the second launch does.
		Assert.Equal(0f, Session.Alpha("ratePopup"));
		s.Restart();
		Assert.Equal(1f, Session.Alpha("ratePopup"));
		// Yes opens the store page and No hides the popup. A third launch no longer shows it.
		s.Do("tap rateYes", "tap rateNo");
		Assert.Contains("OpenURL: market://details?id=YOUR_ID", s.log.ToString());
		Assert.Equal(0f, Session.Alpha("ratePopup"));
		s.Restart();
		Assert.Equal(0f, Session.Alpha("ratePopup"));
	}

	[Fact]
	public void LeaderboardAndPlayStoreButtonsOpenThem()
	{
		var s = new Session();
		// Both buttons are reached through the more buttons. The leaderboard UI count and the
		// logged store URL prove each tap.
		s.Do(OpenMoreButtons);
		s.Do("tap onLeaderBoard", "tap OnPlayStoreClicked");
		Assert.Equal(1, Social.leaderboardUIShown);
		Assert.Contains("OpenURL: https://play.google.com", s.log.ToString());
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so the name of a hidden object makes this throw
	/// instead of returning a scale.
	/// </summary>
	static Vector3 Scale(string name) { return GameObject.Find(name).transform.localScale; }
}
