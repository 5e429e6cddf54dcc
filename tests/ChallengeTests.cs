/*
 * Drives challenge mode end to end through a Session. Enter writes the saved challenge number to
 * the info file, sets car and environment ownership, and taps from the menu into the challenge
 * race. Each test then sets race or shared state directly, lets time pass with wait steps, and
 * reads back panel alpha, label text, the dollar pref and the info file. A panel counts as shown
 * at alpha 1 and hidden at alpha 0.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// Keep the spelling of this name. The tests expect the game to take the challenge number from
	/// this exact file and to rewrite it after a pass.
	/// </summary>
	static string InfoFile { get { return Application.persistentDataPath + "/ChallangeInfo.dit"; } }

	/// <summary>Challenge mode from the menu with the saved number; car 2 owned and selected, environment 2 bought unless told otherwise.</summary>
	static Session Enter(int number, bool car2Owned = true, string car = "02", bool env2Owned = true)
	{
		var s = new Session();
		// The number is written before any tap, so the race opened below starts on it.
		File.WriteAllText(InfoFile, "{\"challengeNo\":" + number + "}");
		// carLocked holds each car's price as a string, and "0" once the car is owned (MenuTests
		// reads "3000" unpaid and "0" after buying). Index 1 is the second car.
		if (car2Owned) Shared.Instance.carLocked[1] = "0";
		PlayerPrefs.SetString("SelectedCar", car);
		if (env2Owned) PlayerPrefs.SetString("level2", "no");
		s.Do(Session.ToModes);
		s.Do("tap GameMode5", "tap ChallengeNextClicked");
		return s;
	}

	[Fact]
	public void DescriptionFreezesTheRaceUntilPlayAndAFailOffersRetry()
	{
		// Challenge 4 is the overtaking one, so its description text names three cars.
		var s = Enter(4);
		Assert.Equal(1f, Session.Alpha("challangePannel"));
		Assert.Equal("Overtake 3 cars.", Session.Text("PopUpText"));
		// Five seconds pass with time scale 0 and the race not started, so only PlayPressed can
		// start it.
		s.Do("wait 5");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(s.Race.isGameStarted);
		// PlayPressed plus 4 s hides the description and starts the race.
		s.Do("tap PlayPressed", "wait 4");
		Assert.Equal(0f, Session.Alpha("challangePannel"));
		Assert.True(s.Race.isGameStarted);
		// Zero health fails the challenge: the challenge failed panel shows and the ordinary
		// game-over screen stays hidden.
		s.Car.health = 0;
		s.Do("wait 0.1");
		Assert.Equal(1f, Session.Alpha("challangeFailedPannel"));
		Assert.Equal(0f, Session.Alpha("GameOverScreen"));
		// Retry hides the failure and shows the same challenge's description again.
		s.Do("tap RetryPresssed");
		Assert.Equal(0f, Session.Alpha("challangeFailedPannel"));
		Assert.Equal("Overtake 3 cars.", Session.Text("PopUpText"));
	}

	[Theory]
	[InlineData(1, -0.1f, 0, 0.0, false, false, true)]
	[InlineData(1, 0.1f, 0, 0.0, true, false, false)]
	[InlineData(2, 60f, 0, 10.0, false, false, true)]
	[InlineData(2, 60f, 0, 9.9, true, false, false)]
	[InlineData(3, 60f, 0, 20.0, false, false, true)]
	[InlineData(3, 60f, 0, 19.9, true, false, false)]
	[InlineData(4, 60f, 3, 0.0, false, false, true)]
	[InlineData(4, 60f, 2, 0.0, true, false, false)]
	[InlineData(5, 0f, 0, 15.0, false, false, true)]
	[InlineData(5, -0.1f, 0, 14.9, false, false, false)]
	[InlineData(6, 1f, 0, 20.0, false, false, true)]
	[InlineData(6, -0.1f, 0, 19.9, false, false, false)]
	[InlineData(7, 1f, 5, 0.0, false, false, true)]
	[InlineData(7, -0.1f, 4, 0.0, false, false, false)]
	[InlineData(8, -0.1f, 0, 0.0, false, false, true)]
	[InlineData(8, -0.1f, 0, 0.0, false, true, false)]
	[InlineData(9, 60f, 0, 50.0, false, false, true)]
	[InlineData(9, 60f, 0, 50.0, false, true, false)]
	[InlineData(10, 1f, 0, 40.0, false, false, true)]
	[InlineData(10, -0.1f, 0, 39.9, false, false, false)]
	[InlineData(11, 1f, 3, 0.0, false, false, true)]
	[InlineData(11, 1f, 3, 0.0, false, true, false)]
	[InlineData(12, 1f, 0, 25.0, false, false, true)]
	[InlineData(12, -0.1f, 0, 24.9, false, false, false)]
	[InlineData(13, 0f, 0, 0.0, false, false, true)]
	[InlineData(13, 0f, 0, 0.0, false, true, false)]
	[InlineData(14, 0f, 7, 0.0, false, false, true)]
	[InlineData(14, 0f, 6, 0.0, false, false, false)]
	[InlineData(15, 0f, 5, 25.0, false, false, true)]
	[InlineData(15, 0f, 5, 25.0, false, true, false)]
	[InlineData(15, -0.1f, 5, 24.9, false, false, false)]
	public void ChallengeIsJudgedByItsRule(int number, float timer, int overtakes, double km, bool gameEnd, bool hit, bool success)
	{
		// Each row sets one challenge's inputs for a single 0.02 s wait and expects a pass or a
		// fail. Paired rows sit on either side of a limit. For example, challenge 2 passes at 10.0
		// km but fails at 9.9 km once isGameEnd is true. Challenge 15 needs 5 overtakes and 25 km,
		// and fails on a hit or at 24.9 km when the timer is below zero.
		var s = Enter(number);
		s.Race.timerCount = timer;
		s.Race.overTakeCount = overtakes;
		s.Race.distanceCoverd = km;
		s.Race.isGameEnd = gameEnd;
		Shared.Instance.isHit = hit;
		s.Do("wait 0.02");
		Assert.Equal(success ? 1f : 0f, Session.Alpha("challangeCompletePannel"));
		Assert.Equal(success ? 0f : 1f, Session.Alpha("challangeFailedPannel"));
		// A pass adds 500 to the 5000 default dollars. A fail adds nothing.
		Assert.Equal(success ? 5500f : 5000f, PlayerPrefs.GetFloat("dollar", 5000f));
		// A pass saves number % 15 + 1, so 4 becomes 5 and 15 wraps to 1. A fail keeps the number.
		Assert.Equal("{\"challengeNo\":" + (success ? number % 15 + 1 : number) + "}", File.ReadAllText(InfoFile));
	}

	[Theory]
	[InlineData(11, false, "02", true, "You need to unlock 2nd car to play this challenge")]
	[InlineData(11, true, "01", true, "You can not play this challenge with first car select any other car")]
	[InlineData(11, true, "02", true, null)]
	[InlineData(12, true, "02", false, "You need to unlock 2nd envoirement to play this level")]
	[InlineData(12, true, "02", true, null)]
	public void ChallengesElevenAndTwelveNeedTheSecondCarOrEnvironment(int number, bool car2Owned, string car, bool env2Owned, string locked)
	{
		// The lock panel replaces the description when the second car is not owned, when the first
		// car is selected, or, for challenge 12, when environment 2 is not bought. Its text names
		// what is missing.
		Enter(number, car2Owned, car, env2Owned);
		Assert.Equal(locked == null ? 0f : 1f, Session.Alpha("unlockDescriptionPannel"));
		Assert.Equal(locked == null ? 1f : 0f, Session.Alpha("challangePannel"));
		if (locked != null) Assert.Equal(locked, Session.Text("unlockDescriptionText"));
		// Challenge 12 races in environment 2, so Env02 is active only when nothing is locked.
		if (number == 12) Assert.Equal(locked == null, Session.Active("Env02"));
	}

	[Fact]
	public void ChallengeThirteenIsTwoWayAndZeroHealthLeavesTheCarDriving()
	{
		var s = Enter(13);
		// Mode 2 is the two-way road: the same-direction AI car is off and oncoming traffic is on.
		s.Do("tap PlayPressed", "wait 4");
		Assert.Equal(2, Shared.Instance.mode);
		Assert.False(Session.Active("AICar1"));
		Assert.True(Session.Active("OncomingCar1"));
		// In this challenge zero health leaves isDestroyed false.
		s.Car.health = 0;
		s.Do("wait 0.1");
		Assert.False(s.Car.isDestroyed);
	}

	[Fact]
	public void ChallengeEightFailsOnceAfterAHit()
	{
		var s = Enter(8);
		s.Do("tap PlayPressed", "wait 4");
		// Ads already shown are counted first, so only those caused by the hit are compared.
		int shown = InterstitialAd.shown.Count;
		Shared.Instance.isHit = true;
		// isHit stays true for the whole 0.5 s, yet exactly one more interstitial appears, so the
		// failure fires once and not on every frame.
		s.Do("wait 0.5");
		Assert.Equal(shown + 1, InterstitialAd.shown.Count);
		Assert.Equal(1f, Session.Alpha("challangeFailedPannel"));
	}
}
