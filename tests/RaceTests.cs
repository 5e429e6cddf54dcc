using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Starts a new session and goes from the menu into the given mode on normal difficulty, with
	/// four seconds waited so the countdown is over and the car is already driving.
	/// </summary>
	static Session Race(string mode = "GameMode1")
	{
		var s = new Session();
		s.StartRace(mode);
		return s;
	}

	/// <summary>
	/// Builds a point at an absolute x and at a z offset from the player car's current z, so
	/// negative dz places a car behind the player.
	/// </summary>
	static Vector3 Ahead(Session s, float x, float dz)
	{
		return new Vector3(x, 0f, s.Car.transform.position.z + dz);
	}

	[Fact]
	public void CountdownHoldsTheCarThenGivesTheSelectedCarItsStatsFromShared()
	{
		var s = new Session();
		// The choice is saved before the menu is walked, so car "03" is the one built; it turns
		// out to be index 2 of PlayerCars.
		PlayerPrefs.SetString("SelectedCar", "03");
		s.Do(Session.ToModes);
		s.Do("tap GameMode1", "tap OnDifficultyNormalClick", "tap OnLevelSelectionNextClick", "wait 1");
		Assert.Equal(1f, Session.Alpha("count3"));
		// A MaxSpeed of zero during the countdown is what keeps the car still, as the z check two
		// seconds later confirms.
		Assert.Equal(0f, s.Car.MaxSpeed);
		s.Do("wait 2");
		Assert.Equal(1f, Session.Alpha("count1"));
		Assert.Equal(0f, s.Car.transform.position.z);
		s.Do("wait 1");
		Assert.True(s.Race.isGameStarted);
		Assert.Same(s.Race.PlayerCars[2], s.Car);
		Assert.Equal(new[] { 0.7f, 6f, 0.007f }, new[] { s.Car.MaxSpeed, s.Car.MaxSteer, s.Car.brakeValue });
		Assert.True(s.Car.transform.position.z > 0f);
	}

	[Theory]
	[InlineData("GameMode1", true, false)]
	[InlineData("GameMode2", false, true)]
	public void TrafficIsOneWayOrTwoWayByMode(string mode, bool oneWay, bool twoWay)
	{
		Race(mode);
		Assert.Equal(oneWay, Session.Active("AICar1"));
		Assert.True(Session.Active("AICar2Way1"));
		Assert.Equal(twoWay, Session.Active("AICar2Way3"));
		Assert.Equal(twoWay, Session.Active("OncomingCar3"));
	}

	[Fact]
	public void TiltSteersThePedalBrakesAndLabelsRoadAndCamerasFollow()
	{
		var s = Race();
		s.Do("axis Horizontal -1", "wait 0.2", "axis Horizontal 0");
		// The car starts at x 1.5, so full left tilt for 0.2 s moves it about half a unit to the
		// left.
		Assert.InRange(s.Car.transform.position.x, 0.9f, 1.1f);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("Steeringwheel").transform.localRotation);
		s.Do("axis Vertical -1", "wait 0.5");
		Assert.Equal(0.15f, s.Car.velo);
		s.Do("axis Vertical 0", "wait 5");
		var c = s.Car;
		// Each label is checked against the same arithmetic applied to the car's values, for
		// example a distance of 1234 gives 1234 / 100 + 0.01 = "12.35" and a score of 123.
		Assert.Equal(((int)(c.velo * 209)).ToString(), Session.Text("speed"));
		Assert.Equal(((int)c.distanceCovered / 100f + 0.01).ToString("N"), Session.Text("distance"));
		Assert.Equal(((int)c.distanceCovered / 10).ToString(), Session.Text("score"));
		Assert.Equal(300f, GameObject.Find("Segment1").transform.position.z);
		// After five seconds of driving, no AI car has been left more than five units behind the
		// player.
		Assert.All(s.Race.AICars, ai => Assert.True(ai.transform.position.z > c.transform.position.z - 5f));
		Assert.Equal(c.transform.position.z - 6f, GameObject.Find("DummyCameraTarget").transform.position.z, 3);
		Assert.NotEqual(Quaternion.identity, c.transform.FindChild("WheelFront").localRotation);
		Assert.Equal(145f, GUI.frameDraws[1].angle, 1); // the needle at top speed
	}

	[Fact]
	public void PassingACarInTheNextLaneIsCountedAndTopSpeedTimeShown()
	{
		var s = Race();
		// The player car and the AI car both run at the player's MaxSpeed, so the AI car stays two
		// units behind in the right-hand lane for the whole wait.
		s.Car.velo = s.Car.MaxSpeed;
		var ai = s.Race.AICars[2];
		ai.MaxSpeed = s.Car.MaxSpeed;
		ai.transform.position = Ahead(s, 3.0209f, -2f);
		s.Do("wait 1.5"); // three checks with the car still alongside count it once
		Assert.Equal(1, s.Race.overTakeCount);
		Assert.Equal(s.Race.overTakeCount.ToString(), Session.Text("overtakeLabel"));
		// The top-speed time label shows seconds below 2 with one decimal, which fits a car held
		// at top speed for 1.5 s.
		Assert.Matches(@"^0[01]\.\ds$", Session.Text("topSpeedLabel"));
	}

	[Fact]
	public void HittingACarCostsHealthSparksAndSlowsForASecondAndZeroHealthEndsTheRace()
	{
		var s = Race();
		// An AI car three units ahead in the player's lane is reached within 0.1 s, and health
		// drops from 100 to 80.
		s.Race.AICars[0].transform.position = Ahead(s, 1.5f, 3f);
		s.Do("wait 0.1");
		Assert.Equal(80, s.Car.health);
		Assert.True(Shared.Instance.isHit);
		Assert.True(Session.Active("centerFrontSpark"));
		s.Do("wait 0.4");
		// The health label is checked only after a further 0.4 s, while the health value itself
		// changes at once.
		Assert.Equal("80", Session.Text("health"));
		// The slowdown lasts about a second: the speed is still near 0.15 here and has risen above
		// MinSpeed 0.6 s later.
		Assert.InRange(s.Car.velo, 0.15f, 0.153f);
		s.Do("wait 0.6");
		Assert.True(s.Car.velo > s.Car.MinSpeed);
		// Forcing health to zero is enough for the next update to destroy the car and pay out on
		// top of the starting 5000.
		s.Car.health = 0;
		s.Do("wait 0.1");
		Assert.True(s.Car.isDestroyed);
		Assert.Equal(1f, Session.Alpha("GameOverScreen"));
		Assert.True(PlayerPrefs.GetFloat("dollar") > 5000f);
	}

	[Fact]
	public void TimedModeCountsDownAndBelowZeroDestroysTheCar()
	{
		var s = Race("GameMode3");
		Assert.Equal(1f, Session.Alpha("timer"));
		// Timed mode swaps the health panel for the timer, and the timer starts just under 60
		// seconds.
		Assert.Equal(0f, Session.Alpha("healthPanel"));
		Assert.Matches(@"^59\.\ds$", Session.Text("timerLabel"));
		s.Race.timerCount = 0.15f;
		// The car survives at exactly zero and is destroyed once the timer has gone below zero.
		s.Do("wait 0.15");
		Assert.False(s.Car.isDestroyed);
		s.Do("wait 0.2");
		Assert.True(s.Car.isDestroyed);
		Assert.Equal(1f, Session.Alpha("GameOverScreen"));
	}

	[Fact]
	public void PauseFreezesAndResumesQuitAsksFirstAndGameOverRacesAgain()
	{
		var s = Race();
		// Muting from the pause screen sets the listener volume to zero and saves "OFF".
		s.Do("tap OnPauseClick", "tap OnPauseSoundClick");
		float z = s.Car.transform.position.z;
		s.Do("wait 0.5");
		Assert.Equal(z, s.Car.transform.position.z);
		Assert.Equal(1f, Session.Alpha("PauseScreen"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		// Answering No to the quit popup closes the popup and leaves the pause screen open.
		s.Do("tap OnPauseScreenQuitClick", "tap PopupNoClick");
		Assert.Equal(new[] { 0f, 1f }, new[] { Session.Alpha("popup"), Session.Alpha("PauseScreen") });
		s.Do("tap OnPauseScreenRaceClick", "wait 0.2");
		Assert.Equal(0f, Session.Alpha("PauseScreen"));
		Assert.True(s.Car.transform.position.z > z);
		s.Car.isDestroyed = true;
		// Once the car is destroyed, Race on the game-over screen reloads the Race scene with a
		// fresh car that has not been destroyed.
		s.Do("wait 0.1", "tap OnGameOverScreenRaceClick", "wait 4");
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.False(s.Car.isDestroyed);
		s.Do("tap OnPauseClick", "tap OnPauseScreenQuitClick", "tap PopupYesClick");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ControlChangeInPauseReloadsWithTheArrowButtonsSteering()
	{
		var s = Race();
		// Picking the second control scheme saves "isAnalog" and takes effect when the race
		// reloads after resuming.
		s.Do("tap OnPauseClick", "tap OnPauseControl01Click", "tap OnPauseScreenRaceClick", "wait 4");
		Assert.Equal("isAnalog", PlayerPrefs.GetString("Controller"));
		Assert.True(Session.Active("ArrowControls"));
		Assert.False(Session.Active("TiltControls"));
		// The tilt axis is held hard right as well, so x stays inside this narrow range only if
		// the car moves by the two arrow taps and not by tilt.
		s.Do("axis Horizontal 1", "tap OnclickRightArrow", "tap OnclickRightArrow", "wait 0.5");
		Assert.InRange(s.Car.transform.position.x, 1.55f, 1.8f);
	}

	[Fact]
	public void CameraButtonCyclesCamerasAndTheHornMovesTheCarAheadInYourLane()
	{
		var s = Race();
		// Each tap moves to the next camera: chase, then high, then the in-car camera, which also
		// sets isCarCam.
		s.Do("tap OnChangeCameraClick");
		Assert.True(Session.Active("HighCamera"));
		Assert.False(Session.Active("ChaseCamera"));
		s.Do("tap OnChangeCameraClick");
		Assert.True(Session.Active("CarCamera"));
		Assert.True(Shared.Instance.isCarCam);
		var ai = s.Race.AICars[1];
		ai.lane = 3;
		// Both AI cars share the lane the test treats as the player's: one is twelve units ahead
		// and one is four and a half units behind.
		ai.transform.position = Ahead(s, 1.1068f, 12f);
		var behind = s.Race.AICars[4];
		behind.lane = 3;
		behind.transform.position = Ahead(s, 1.1068f, -4.5f);
		s.Do("tap OnHornPress");
		// The horn moves only the car ahead out of the lane, and the sign of ChangingLane gives
		// the side it moves to.
		int side = ai.ChangingLane;
		Assert.NotEqual(0, side);
		Assert.Equal(0, behind.ChangingLane);
		s.Do("wait 0.5");
		Assert.True(ai.transform.FindChild(side < 0 ? "IndicatorLeft" : "IndicatorRight").GetComponent<Renderer>().enabled);
	}

	[Theory]
	[InlineData("OnDifficultyNormalClick", 1f)]
	[InlineData("OnDifficultyHardClick", 1.3f)]
	[InlineData("OnDifficultyInsaneClick", 1.4f)]
	public void DifficultySetsTheRaceTimeScale(string difficulty, float scale)
	{
		var s = new Session();
		PlayerPrefs.SetString("DifficultyHard", "no");
		PlayerPrefs.SetString("DifficultyInsane", "no");
		s.Do(Session.ToModes);
		s.Do("tap GameMode1", "tap " + difficulty, "tap OnLevelSelectionNextClick");
		Assert.Equal(scale, Time.timeScale);
		// The time scale set by the difficulty still holds after a pause and resume.
		s.Do("wait 4", "tap OnPauseClick", "tap OnPauseScreenRaceClick");
		Assert.Equal(scale, Time.timeScale);
	}

	[Theory]
	[InlineData("ChangeCar", "SelectedCar", "02", "PlayerCar02", "PlayerCar01")]
	[InlineData("ChangeCtrls", "Controller", "isAnalog", "ArrowControls", "TiltControls")]
	[InlineData("ChangeEnv", "SelectedEnv", "02", "Env02", "Env01")] // Awake reads Shared.Instance.env
	public void SceneButtonsSaveTheNextChoiceAndReloadWithIt(string button, string key, string value, string shown, string hidden)
	{
		var s = Race();
		// Each button saves the next value for its setting and reloads the race, which is running
		// again after four seconds.
		s.Do("press " + button, "wait 4");
		Assert.Equal(value, PlayerPrefs.GetString(key));
		Assert.True(Session.Active(shown));
		Assert.False(Session.Active(hidden));
		Assert.True(s.Race.isGameStarted);
	}

	[Fact]
	public void ShowroomShowsOneCarAndAfterTwoSecondsTheBannerGoesAndTheCarIsReset()
	{
		var s = new Session();
		Assert.True(Session.Active("Car01"));
		Assert.False(Session.Active("Car02"));
		s.Do(Session.ToModes);
		s.Do("tap GameMode1", "tap OnDifficultyNormalClick", "tap OnLevelSelectionNextClick");
		// The car is moved by hand while the start banner is up, so the test can show that it gets
		// reset when the banner goes.
		s.Car.transform.position = new Vector3(0f, 0f, 40f);
		s.Do("wait 1.9");
		Assert.True(Session.Active("StartBanner"));
		Assert.Equal(40f, s.Car.transform.position.z);
		s.Do("wait 0.2");
		Assert.False(Session.Active("StartBanner"));
		// Between 1.9 s and 2.1 s the banner is removed and the car is put back at x 1.5 on the
		// start line.
		Assert.Equal(new Vector3(1.5f, 0f, 0f), s.Car.transform.position);
	}

	[Fact]
	public void CarCameraFollowsTheExteriorCamTargetWithoutInteriorCam()
	{
		var s = Race();
		// Two taps reach the in-car camera, and with no interior camera saved it follows the
		// exterior target.
		s.Do("tap OnChangeCameraClick", "tap OnChangeCameraClick");
		Assert.Equal("FALSE", PlayerPrefs.GetString("InteriorCam"));
		var exterior = s.Car.transform.FindChild("CarCamTarget");
		Assert.Same(exterior, Session.Find<SmoothFollower>("CarCamera").target);
		Assert.Equal(exterior.position, GameObject.Find("CarCamera").transform.position);
	}

	[Fact]
	public void OncomingCarIsSwappedForItsPartnerOnceBehindThePlayer()
	{
		var s = Race("GameMode2");
		var oncoming = s.Race.AICars2WayOp;
		// The partner is hidden first so that the swap can be seen bringing it back.
		oncoming[1].gameObject.SetActive(false);
		oncoming[0].transform.position = Ahead(s, -3.0209f, -3f);
		s.Do("wait 0.05");
		Assert.False(Session.Active("OncomingCar1"));
		Assert.True(Session.Active("OncomingCar2"));
		// The partner reappears more than 80 units ahead of the player.
		Assert.True(oncoming[1].transform.position.z > s.Car.transform.position.z + 80f);
	}

	[Fact]
	public void RemoveAdsPopupOnGameOverReachesTheStoreAndCloses()
	{
		var s = Race();
		s.Car.isDestroyed = true;
		s.Do("wait 0.1", "tap onAdsPurchaseClick");
		Assert.Equal(1f, Session.Alpha("popupAds"));
		s.Do("tap onAdsPurchaseYes");
		Assert.Contains("Store: payment for noads declined", s.log.ToString());
		s.Do("tap onAdsPurchaseNo");
		Assert.Equal(0f, Session.Alpha("popupAds"));
	}

	[Fact]
	public void BackMirrorCameraComesOnThreeSecondsAfterTheStart()
	{
		var s = new Session();
		s.Do(Session.ToModes);
		// The mirror camera is still off at 2.9 s after level selection and is on by 3.1 s.
		s.Do("tap GameMode1", "tap OnDifficultyNormalClick", "tap OnLevelSelectionNextClick", "wait 2.9");
		Assert.False(Session.Active("BackMirrorCam"));
		s.Do("wait 0.2");
		Assert.True(Session.Active("BackMirrorCam"));
	}

	static void EndRace(Session s, float distance, int overtakes, float topSpeedSeconds)
	{
		s.Car.distanceCovered = distance;
		s.Race.overTakeCount = overtakes;
		// The top-speed time is a non-public field, so it is set through reflection.
		typeof(InGameNotifier).GetField("elapsedTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s.Race, topSpeedSeconds);
		// One short wait lets the race run an update on the planted values before the car is
		// destroyed, and a second wait lets the game-over screen be filled.
		s.Do("wait 0.02");
		s.Car.isDestroyed = true;
		s.Do("wait 0.02");
	}

	[Fact]
	public void GameOverPaysTenPerKmTwentyPerOvertakeAndTenPerTopSpeedSecond()
	{
		// Distance 1234 gives 12.35 km, shown as 124; 3 overtakes × 20 gives 60; 4.46 s × 10 gives
		// 45; the total is 229, which makes 5000 + 229 = 5229 dollars.
		EndRace(Race(), 1234f, 3, 4.46f);
		Assert.Equal("12.35 KM", Session.Text("GameOverDistance"));
		Assert.Equal(new[] { "124", "60", "45", "229" }, new[] { "GameOverDistanceMoney", "overtakeMoney", "totalSpeedMoney", "totalMoney" }.Select(Session.Text));
		Assert.Equal(5229f, PlayerPrefs.GetFloat("dollar"));
		Assert.Equal(229, PlayerPrefs.GetInt("Highscore"));
	}

	[Fact]
	public void AHigherSavedHighscoreIsKept()
	{
		var s = new Session();
		// A saved highscore of 500 is higher than this race's 229, so it stays.
		PlayerPrefs.SetInt("Highscore", 500);
		s.StartRace();
		EndRace(s, 1234f, 3, 4.46f);
		Assert.Equal("500", Session.Text("totalHighscore"));
		Assert.Equal(500, PlayerPrefs.GetInt("Highscore"));
	}

	[Theory]
	[InlineData("GameMode1", true, "com.example.oneway")]
	[InlineData("GameMode2", true, "com.example.twoway")]
	[InlineData("GameMode3", true, "com.example.timed")]
	[InlineData("GameMode4", true, "com.example.oneway")]
	[InlineData("GameMode1", false, null)]
	public void ScoreGoesToTheModesBoardOnlyWhenSignedIn(string mode, bool signedIn, string board)
	{
		var s = new Session();
		Social.acceptsSignIn = signedIn;
		Social.localUser.Authenticate(null);
		s.StartRace(mode);
		EndRace(s, 1234f, 3, 4.46f);
		// SingleOrDefault also checks that at most one score was reported.
		Assert.Equal(board, Social.reportedScores.Select(r => r.board).SingleOrDefault());
		Assert.All(Social.reportedScores, r => Assert.Equal(229, r.score));
	}

	[Theory]
	[InlineData(1.5f, 4, 3.0209f, -2f, 1)]
	[InlineData(-1.1f, 3, 0.3f, -2f, 1)]
	[InlineData(-3f, 2, -1.6f, -2f, 1)]
	[InlineData(1.5f, 4, 3.0209f, 1f, 0)] // not yet passed
	[InlineData(2.1f, 4, 3.3f, -2f, 0)] // player between lane bands
	[InlineData(1.5f, 2, 0.2f, -2f, 0)] // car on the left
	public void OvertakeCountsACarJustPassedInTheLaneToTheRight(float x, int lane, float aiX, float dz, int counted)
	{
		var s = Race();
		// Pausing stops game updates, so OverTakes runs just once, when it is called directly.
		s.Do("tap OnPauseClick");
		// Every other AI car is sent 60 units ahead so that only car 0 can be counted.
		foreach (var other in s.Race.AICars) other.transform.position = Ahead(s, other.transform.position.x, 60f);
		s.Car.transform.position = Ahead(s, x, 0f);
		var ai = s.Race.AICars[0];
		ai.lane = lane;
		ai.transform.position = Ahead(s, aiX, dz);
		// For example, a player at x 1.5 with car 0 in lane 4 at x 3.0209 two units behind is
		// counted once; at one unit ahead it is not yet passed.
		s.Race.OverTakes();
		Assert.Equal(counted, s.Race.overTakeCount);
	}

	[Theory]
	[InlineData(true, 15, 0)]
	[InlineData(false, 100, 90)]
	[InlineData(false, 5, 0)]
	public void ACarCosts20TheRoadside10AndHealthStopsAtZero(bool car, int health, int left)
	{
		var s = Race("GameMode4");
		foreach (var other in s.Race.AICars) other.transform.position = Ahead(s, other.transform.position.x, 60f);
		s.Car.health = health;
		// Hitting a car costs 20 and leaving the road at x 3.7 costs 10, and health is clamped at
		// zero, so 15 goes to 0 and not to −5.
		if (car) s.Race.AICars[0].transform.position = Ahead(s, 1.5f, 3f);
		else s.Car.transform.position = Ahead(s, 3.7f, 0f);
		s.Do("wait 0.1");
		Assert.Equal(left, s.Car.health);
		Assert.True(Shared.Instance.isHit);
	}

	[Theory]
	[InlineData("GameMode2", true)]
	[InlineData("GameMode3", false)]
	public void ZeroHealthDestroysTheCarInModeTwoButNotThree(string mode, bool destroyed)
	{
		var s = Race(mode);
		s.Car.health = 0;
		s.Do("wait 0.1");
		Assert.Equal(destroyed, s.Car.isDestroyed);
		// In timed mode, zero health leaves the car running and no game-over screen appears.
		Assert.Equal(destroyed ? 1f : 0f, Session.Alpha("GameOverScreen"));
	}

	[Fact]
	public void TimerBelowZeroInChallengeModeLeavesTheCarDriving()
	{
		var s = Race("GameMode3");
		// Challenge mode is switched on after the race has started, so the timer runs below zero
		// and the car is still not destroyed.
		Shared.Instance.isChallengeMode = true;
		s.Race.timerCount = 0.15f;
		s.Do("wait 0.5");
		Assert.True(s.Race.timerCount < 0f);
		Assert.False(s.Car.isDestroyed);
	}
}
