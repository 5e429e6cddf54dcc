// The two scenes, built from the game's own components and wired as the Unity scenes would wire
// them: every widget, panel, label, audio source, texture or object field gets its own object named
// after the field, arrays get the length the code indexes, and the game's components are joined by hand.
// Each button sits under the panel or object that shows it and calls one method of one component.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the menu or the race scene out of the game's components and records each button it makes
/// in ButtonsByMethod, which Host.Tap searches by method name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build treats index 0 as the menu and every other index as the race, so the order here must
	/// keep Menu first.
	/// </summary>
	public static readonly string[] Names = { "Menu", "Race" };

	/// <summary>The open scene's buttons, by the method each calls, with the component it calls.</summary>
	public static readonly Dictionary<string, List<KeyValuePair<UIButton, MonoBehaviour>>> ButtonsByMethod = new Dictionary<string, List<KeyValuePair<UIButton, MonoBehaviour>>>();

	/// <summary>
	/// Make gives a UIPanel alpha 1 only when its field name is in this set, otherwise 0;
	/// Host.Shown treats alpha 0 as hidden, so buttons under any other panel can't be tapped until
	/// the game raises that panel's alpha.
	/// </summary>
	static readonly HashSet<string> visiblePanels = new HashSet<string> { "MainMenu", "Background", "healthPanel", "scorePanel" };
	/// <summary>
	/// Wire fills an array field only when its name is listed here, whatever component owns it; an
	/// unlisted array field stays null.
	/// </summary>
	static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>
	{
		{ "DayRewards", 5 }, { "speedBar", 3 }, { "handlingBar", 3 }, { "brakingBar", 3 }, { "cars", 7 }, { "audio", 1 },
	};
	/// <summary>
	/// One collider size for player, traffic and oncoming cars: 1.4 wide, 1.5 high, 4 long.
	/// </summary>
	static readonly Vector3 carSize = new Vector3(1.4f, 1.5f, 4f);
	static readonly Vector3 playerStart = new Vector3(1.5f, 0f, 0f);

	/// <summary>
	/// The same array serves as both descriptions and Challenge_text of UIChallengeManager.
	/// </summary>
	static readonly string[] challenges =
	{
		"Keep driving until the 60 second timer runs out.",
		"Drive 10 km.",
		"Drive 20 km.",
		"Overtake 3 cars.",
		"Drive 15 km before the timer runs out.",
		"Drive 20 km before the timer runs out.",
		"Overtake 5 cars before the timer runs out.",
		"Drive for 120 seconds without hitting anything.",
		"Drive 50 km without hitting anything.",
		"Drive 40 km in 120 seconds without hitting anything.",
		"With any car but the first, overtake 3 cars in 60 seconds without hitting anything.",
		"In the second environment, drive 25 km in 120 seconds without hitting anything.",
		"In two-way traffic, drive for 120 seconds without hitting anything.",
		"Overtake 7 cars in 120 seconds without hitting anything.",
		"Overtake 5 cars and drive 25 km in 120 seconds without hitting anything.",
	};

	/// <summary>
	/// Clears the previous scene's buttons first, so a tap can only reach buttons built for the
	/// scene now being built.
	/// </summary>
	public static void Build(int index)
	{
		ButtonsByMethod.Clear();
		if (index == 0) BuildMenu(); else BuildRace();
	}

	static void BuildMenu()
	{
		// The store's values come from the setup.Setup getters, the same source AdsController and
		// Shared read.
		var store = Add<Store>("DoNotEdit");
		store.IOSLeaderboard1 = setup.Setup.getIOSLeaderboard1();
		store.IOSLeaderboard2 = setup.Setup.getIOSLeaderboard2();
		store.IOSLeaderboard3 = setup.Setup.getIOSLeaderboard3();
		store.AndroidLeaderboard1 = setup.Setup.getAndroidLeaderboard1();
		store.AndroidLeaderboard2 = setup.Setup.getAndroidLeaderboard2();
		store.AndroidLeaderboard3 = setup.Setup.getAndroidLeaderboard3();
		store.GoogleAdsIOS = setup.Setup.getGoogleAdsIOS();
		store.GoogleAdsAndroid = setup.Setup.getGoogleAdsAndroid();
		store.IOSURL = setup.Setup.getIOSURL();
		store.AndroidURL = setup.Setup.getAndroidURL();
		store.CoinAmount = setup.Setup.getCoinAmount();

		Add<Purchaser>("Purchaser");
		Add<AdsController>("AdsController");
		Wire(Add<MainSound>("MainSound"));

		// MenuButtons reads the screens and buttons that Wire gives the notifier, so Wire has to
		// run before it.
		var ui = new GameObject("UIRoot");
		ui.AddComponent<AudioSource>();
		var notifier = ui.AddComponent<ButtonsNotifier>();
		Wire(notifier);
		MenuButtons(notifier);

		var showroom = Add<CarSelector>("Showroom");
		// Seven children, Car01 to Car07.
		showroom.cars = Enumerable.Range(1, 7).Select(i => Child(showroom.gameObject, "Car0" + i)).ToArray();
	}

	static void BuildRace()
	{
		var envStart = new GameObject("EnvStartPivot");
		var spawn = new GameObject("CarsSpawnPoint");
		var envEnd = new GameObject("EnvEndPivot");
		var tilt = new GameObject("TiltControls");
		var arrows = new GameObject("ArrowControls");

		// The speedometer reads the car's top speed in its Start, before InGameNotifier holds the
		// car still for the countdown.
		var speedometer = Add<SpeedometerUI>("Speedometer");
		Wire(speedometer);
		var game = new GameObject("InGame");
		game.tag = "InGame";
		game.AddComponent<AudioSource>();
		var ign = game.AddComponent<InGameNotifier>();
		// iGmaeNotifier is set by hand and is not null when Wire later runs on the speedometer, so
		// Wire leaves it alone.
		speedometer.iGmaeNotifier = ign;
		// This same array is handed to ChangeControl further down, so both components switch the
		// same two objects.
		ign.Ctrls = new[] { tilt, arrows };
		ign.carTexture = Add<VehicleRenderers>("VehicleRenderers");

		// The player's cars, one shown by ChangeCar.
		var cars = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			var car = new GameObject("PlayerCar0" + (i + 1));
			car.transform.position = playerStart;
			var controller = car.AddComponent<TransformCarController>();
			Wire(controller);
			// The spark objects exist only because Wire gave each GameObject field a child; they
			// start switched off.
			controller.centerFrontSpark.SetActive(false);
			controller.rightFrontSpark.SetActive(false);
			controller.leftFrontSpark.SetActive(false);
			car.AddComponent<AudioSource>();
			car.AddComponent<AudioSource>();
			car.AddComponent<BoxCollider>().size = carSize;
			car.AddComponent<Rigidbody>();
			var user = car.AddComponent<CarUserControl>();
			user.envStartPivot = envStart.transform;
			user.carsSpawnPoint = spawn.transform;
			user.envEndPivot = envEnd.transform;
			Child(car, "WheelFront").AddComponent<CarWheel>().car = controller;
			Child(car, "WheelRear").AddComponent<CarWheelZAxis>().car = controller;
			var flash = Child(car, "GearFlash");
			flash.AddComponent<Renderer>();
			flash.AddComponent<FlashLight>().car = controller;
			var exterior = Child(car, "CarCamTarget");
			exterior.AddComponent<CarCamTarget>().car = car;
			// The interior camera target sits one unit up and 0.2 forward of the car's origin.
			var interior = Child(car, "CarCamInteriorTarget", 0f, 1f, 0.2f);
			interior.AddComponent<CarCamInteriorTarget>().car = car;
			var reset = Add<ObjectPositionReseter>("ResetPoint0" + (i + 1));
			reset.transform.position = playerStart;
			reset.car = car;
			cars[i] = car;
		}
		// PlayerCars keeps the order of cars, so entry i is the controller of PlayerCar0(i+1).
		ign.PlayerCars = cars.Select(c => c.GetComponent<TransformCarController>()).ToArray();

		var changeCar = Add<ChangeCar>("ChangeCar");
		changeCar.Cars = cars;
		changeCar.gui = Add<CarGUI>("CarGUI");
		changeCar.DummyCameraTarget = Add<DummyTarget>("DummyCameraTarget");
		// The chase target holds dist 6 and hieght 2.5, the high one 12 and 6.
		changeCar.DummyCameraTarget.dist = 6f;
		changeCar.DummyCameraTarget.hieght = 2.5f;
		changeCar.DummyCameraTarget2 = Add<DummyTarget>("DummyCameraTarget2");
		changeCar.DummyCameraTarget2.dist = 12f;
		changeCar.DummyCameraTarget2.hieght = 6f;

		// Cameras: the rig on the car's own camera point, a chase camera and a high one.
		var follower = Add<SmoothFollower>("CarCamera");
		// The fields are found by name, InteriorCarCam1..7 and ExteriorCamCam1..7; if a name is
		// absent, GetField returns null and the SetValue call throws.
		Type followerType = typeof(SmoothFollower);
		for (int i = 0; i < 7; i++)
		{
			followerType.GetField("InteriorCarCam" + (i + 1)).SetValue(follower, cars[i].transform.FindChild("CarCamInteriorTarget"));
			followerType.GetField("ExteriorCamCam" + (i + 1)).SetValue(follower, cars[i].transform.FindChild("CarCamTarget"));
		}
		// Camera order: 0 the rig, 1 the chase camera, 2 the high camera; switching off 0 and 2
		// leaves the chase camera live.
		ign.Cameras = new[] { follower.gameObject, Child(changeCar.DummyCameraTarget.gameObject, "ChaseCamera"), Child(changeCar.DummyCameraTarget2.gameObject, "HighCamera") };
		ign.Cameras[0].SetActive(false);
		ign.Cameras[2].SetActive(false);

		// Traffic: one-way cars keep lane 3 free for the start, the two-way set drives in lane 4,
		// and the oncoming pairs (0/1, 2/3) in lanes 1 and 2.
		int[] lanes = { 1, 2, 4, 1, 2, 4, 1, 2, 4 };
		// Nine one-way cars, car i in lanes[i] at z 30+18i with MaxSpeed 0.3+0.02*(i%4); for
		// example i=5 gives lane 4, z 120, speed 0.32, and i=3 gives lane 1, z 84, speed 0.36.
		ign.AICars = lanes.Select((lane, i) => Traffic("AICar" + (i + 1), lane, 30f + 18f * i, 0.3f + 0.02f * (i % 4), envStart, envEnd)).ToArray();
		// Four two-way cars in lane 4 at z 40, 75, 110 and 145, all at MaxSpeed 0.32.
		ign.AICars2Way = Enumerable.Range(0, 4).Select(i => Traffic("AICar2Way" + (i + 1), 4, 40f + 35f * i, 0.32f, envStart, envEnd)).ToArray();
		// Oncoming sets no position itself; TransformCarControllerAI2Way.OnEnable puts the car on
		// its lane centre at the spawn point's z.
		ign.AICars2WayOp = Enumerable.Range(0, 4).Select(i => Oncoming("OncomingCar" + (i + 1), i < 2 ? 1 : 2, spawn.transform)).ToArray();

		// The road: three 100-unit segments with side rails, wrapped ahead by EnvPatcher.
		var road = Add<EnvPatcher>("Road");
		road.changePoint = envStart;
		// Segments sit at z 0, 100 and 200 under the road object.
		road.envs = Enumerable.Range(0, 3).Select(i => Segment(road.gameObject, i)).ToArray();
		var changeEnv = Add<ChangeEnv>("ChangeEnv");
		changeEnv.Envs = new[] { new GameObject("Env01"), new GameObject("Env02"), new GameObject("Env03") };
		Add<ChangeControl>("ChangeControl").Ctrls = ign.Ctrls;

		// Wire fills only null fields, so it runs after the cars, cameras and controls above have
		// been assigned by hand, and before the countdown labels it creates are given their text.
		Wire(ign);
		ign.count3.text = "3";
		ign.count2.text = "2";
		ign.count1.text = "1";
		ign.go.text = "GO";
		ign.PauseScreen.gameObject.AddComponent<TweenPanelAlpha>().enabled = false;
		// The horn object is passed to Buttons as a screen, so its button is shown only while this
		// object is active.
		var horn = Add<HornListener>("HornButton");

		Wire(Add<SteeringwheelPlayer>("SteeringWheel"));

		// The challenge objects stay inactive unless GameManager finds challenge mode.
		var challenge = new GameObject("Challenge");
		challenge.SetActive(false);
		var uiChallenge = challenge.AddComponent<UIChallengeManager>();
		uiChallenge.ChEnv = changeEnv;
		uiChallenge.inGameNotifier = ign;
		// Challangeno starts at 1.
		uiChallenge.Challangeno = 1;
		uiChallenge.descriptions = challenges;
		uiChallenge.Challenge_text = challenges;
		// ChEnv and inGameNotifier are already set, so Wire keeps them and only creates the
		// remaining fields, including the three challenge screens whose buttons are made at the
		// end.
		Wire(uiChallenge);
		var challengeManager = challenge.AddComponent<ChallangeManager>();
		challengeManager.IGN = ign;
		challengeManager.UIChM = uiChallenge;

		var manager = Add<GameManager>("GameManager");
		manager.backMirrorCam = new GameObject("BackMirrorCam");
		manager.backMirrorCam.SetActive(false);
		manager.ChallangeManager = challenge;

		Add<DestroyAfterDelay>("StartBanner");

		// The race's buttons, under the screen that shows each.
		Button(ign, ign.transform, ign.pause, "OnPauseClick");
		Button(ign, ign.transform, ign.cameraButton, "OnChangeCameraClick");
		Buttons(ign, horn, "OnHornPress");
		// These arrow buttons sit under ArrowControls, so Host.Shown rejects them whenever that
		// object is inactive.
		Buttons(ign, arrows.transform, "OnclickLeftArrow", "OnclickRightArrow");
		Buttons(ign, ign.PauseScreen, "OnPauseScreenRaceClick", "OnPauseScreenQuitClick", "OnPauseSoundClick", "OnPauseMusicClick", "OnPauseControl01Click", "OnPauseControl02Click");
		Buttons(ign, ign.popup, "PopupYesClick", "PopupNoClick");
		Buttons(ign, ign.GameOverScreen, "OnGameOverScreenRaceClick", "OnGameOverScreenQuitClick", "onLeaderBoard", "onAdsPurchaseClick");
		Buttons(ign, ign.popupAds, "onAdsPurchaseYes", "onAdsPurchaseNo");
		Buttons(ign, ign.replaybut.transform, "onReplayClicked");
		Buttons(uiChallenge, uiChallenge.challangePannel, "PlayPressed");
		Buttons(uiChallenge, uiChallenge.challangeCompletePannel, "PlayNextChallengePressed");
		Buttons(uiChallenge, uiChallenge.challangeFailedPannel, "RetryPresssed");
	}

	/// <summary>
	/// The menu's buttons, under the panel that is up when each can be reached; the car's lock
	/// overlay sits on the showroom and the more buttons on the main menu.
	/// </summary>
	static void MenuButtons(ButtonsNotifier n)
	{
		// Under CarSelection, the lock overlay is hidden along with the showroom screen, because
		// Host.Shown checks every parent.
		n.carLock.transform.parent = n.CarSelection.transform;
		foreach (var more in new[] { n.Facebook, n.Rating, n.NoAds, n.Restore }) more.transform.parent = n.MainMenu.transform;
		// MainMenu is in visiblePanels, so of the menu's screens only these buttons and the four
		// moved under MainMenu can be tapped at start.
		Buttons(n, n.MainMenu, "OnRaceClick", "OnSettingsClick", "OnMoreButtonsClick", "OpenDailyRewards", "onLeaderBoard");
		Buttons(n, n.Facebook, "onMoreGamesClick");
		Buttons(n, n.Rating, "OnPlayStoreClicked");
		Buttons(n, n.NoAds, "onAdsPurchase");
		Buttons(n, n.Restore, "onRestore");
		Buttons(n, n.ratePopup, "rateYes", "rateNo");
		Buttons(n, n.RewardsScreen, "CloseDailyRewards");
		Buttons(n, n.Settings, "OnSettingsSoundClick", "OnSettingsMusicClick", "OnSettingsReplayClick", "OnSettingsControl01Click", "OnSettingsControl02Click", "OnSettingsBackClick");
		Buttons(n, n.CarSelection, "OnCarSelectionBackClick", "OnCarSelectionBuyCashClick", "onCarChangeLeft", "onCarChangeRight", "onCarPaintChangeLeft", "onCarPaintChangeRight");
		Button(n, n.CarSelection, n.nextBt, "OnCarSelectionNextClick");
		Button(n, n.CarSelection, n.powerUp1Bt, "upgradeSpeed");
		Button(n, n.CarSelection, n.powerUp2Bt, "upgradeHandling");
		Button(n, n.CarSelection, n.powerUp3Bt, "upgradeBraking");
		Buttons(n, n.carLock, "carUnlockClicked");
		Buttons(n, n.popup, "popupYesClicked", "popupNoClicked");
		Buttons(n, n.popup2, "popup2YesClicked", "popup2NoClicked");
		Buttons(n, n.BuyCashSelection, "on25000Click", "on60000Click", "on120000Click", "on250000Click", "on400000Click", "showRewardVideo", "OnBuyCashBackClick");
		Button(n, n.BuyCashSelection, n.adsButton, "onAdsPurchase");
		Button(n, n.BuyCashSelection, n.unlockBt, "onUnlockAllClick");
		Button(n, n.BuyCashSelection, n.multiplierBt, "onMultiplierPurchase");
		// Both buttons call onPurchaseClose, so that method's list holds two entries; Tap uses the
		// first one that is shown and enabled.
		Button(n, n.popupInapp, n.inAppYes, "onPurchaseClose");
		Button(n, n.popupInapp, n.inAppNo, "onPurchaseClose");
		Buttons(n, n.GameMode, "GameMode1", "GameMode2", "GameMode3", "GameMode4", "GameMode5", "OnGameModeBack");
		Button(n, n.challngePopUp, n.challngeNext, "ChallengeNextClicked");
		Button(n, n.challngePopUp, n.challngeBack, "ChallengeBackClicked");
		Buttons(n, n.DifficultySelection, "OnDifficultyNormalClick", "OnDifficultyHardClick", "OnDifficultyInsaneClick", "OnDifficultySelectionBackClick");
		Buttons(n, n.popupDifficulty, "onDifficultyPopupYes", "onDifficultyPopupNo");
		Buttons(n, n.LevelSelection, "OnLevelSelectionNextClick", "OnLevelSelectionNextClick2", "OnLevelSelectionNextClick3", "OnLevelSelectionBackClick");
		Buttons(n, n.popupLevel, "onLevelPopupYes", "onLevelPopupNo");
	}

	/// <summary>A button named after each method, under the screen that shows it.</summary>
	static void Buttons(MonoBehaviour target, Component screen, params string[] methods)
	{
		// Each method gets a new child of the screen, named after the method, carrying a fresh
		// UIButton.
		foreach (string method in methods) Button(target, screen, Child(screen.gameObject, method).AddComponent<UIButton>(), method);
	}

	/// <summary>Puts the button under its screen; a tap on it calls the method of the target.</summary>
	static void Button(MonoBehaviour target, Component screen, UIButton button, string method)
	{
		// The re-parent matters for buttons made elsewhere, such as the notifier's own button
		// fields; for ones from Buttons it repeats what Child already did.
		button.transform.parent = screen.transform;
		List<KeyValuePair<UIButton, MonoBehaviour>> list;
		// A method called by several buttons keeps them in the order they were registered, and
		// Host.Tap tries them in that order.
		if (!ButtonsByMethod.TryGetValue(method, out list)) ButtonsByMethod[method] = list = new List<KeyValuePair<UIButton, MonoBehaviour>>();
		list.Add(new KeyValuePair<UIButton, MonoBehaviour>(button, target));
	}

	static TransformCarControllerAI Traffic(string name, int lane, float z, float speed, GameObject envStart, GameObject envEnd)
	{
		var car = new GameObject(name);
		// lane must be 1 to 4: lane 4 reads laneCentres[3], which is 3.0209.
		car.transform.position = new Vector3(TransformCarControllerAI.laneCentres[lane - 1], 0f, z);
		var ai = car.AddComponent<TransformCarControllerAI>();
		ai.lane = lane;
		// TransformCarControllerAI.Move adds MaxSpeed times accel to z on each call.
		ai.MaxSpeed = speed;
		var control = car.AddComponent<CarAIControl>();
		control.EnvStartPivot = envStart.transform;
		control.EnvEndPivot = envEnd.transform;
		car.AddComponent<BoxCollider>().size = carSize;
		Indicators(car, (light, left) =>
		{
			var indicator = light.AddComponent<Indicator>();
			indicator.car = ai;
			indicator.isLeft = left;
		});
		return ai;
	}

	static TransformCarControllerAI2Way Oncoming(string name, int lane, Transform spawn)
	{
		var car = new GameObject(name);
		var ai = car.AddComponent<TransformCarControllerAI2Way>();
		ai.lane = lane;
		ai.spawnPoint = spawn;
		car.AddComponent<BoxCollider>().size = carSize;
		Indicators(car, (light, left) =>
		{
			var indicator = light.AddComponent<Indicator2Way>();
			indicator.car = ai;
			indicator.isLeft = left;
		});
		return ai;
	}

	/// <summary>A left and a right indicator light, off until the indicator blinks them.</summary>
	static void Indicators(GameObject car, Action<GameObject, bool> addIndicator)
	{
		foreach (bool left in new[] { true, false })
		{
			var light = Child(car, left ? "IndicatorLeft" : "IndicatorRight");
			// The renderer starts disabled, so the light stays dark until its indicator enables
			// it.
			light.AddComponent<Renderer>().enabled = false;
			addIndicator(light, left);
		}
	}

	static GameObject Segment(GameObject road, int i)
	{
		// Segment i starts at z 100*i.
		var segment = Child(road, "Segment" + (i + 1), 0f, 0f, 100f * i);
		foreach (float side in new[] { -4.3f, 4.3f })
		{
			var rail = Child(segment, side < 0 ? "SideLeft" : "SideRight", side, 0f, 0f);
			var box = rail.AddComponent<BoxCollider>();
			box.center = new Vector3(0f, 0f, 50f);
			// Centred at local z 50 with a length of 100, each rail covers its whole segment; at x
			// ±4.3 with width 0.4, the inner faces lie at ±4.1, beyond the ±3.7723 the player car
			// is clamped to.
			box.size = new Vector3(0.4f, 2f, 100f);
		}
		return segment;
	}

	static T Add<T>(string name) where T : Component
	{
		// The new object is a root with no parent.
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, float z = 0f)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	/// <summary>
	/// Gives each empty engine or NGUI field of a component its own child object named after the
	/// field; arrays listed in arrayLengths get that many. Panels start hidden unless listed visible.
	/// </summary>
	static void Wire(Component component)
	{
		// Private fields are wired only when they carry SerializeField.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) continue;
			// Hand-set references survive this check; fields of value types are never null once
			// boxed, so they are always skipped.
			if (field.GetValue(component) != null) continue;
			Type type = field.FieldType;
			if (type.IsArray)
			{
				int length;
				// Array elements get children named after the field plus the index, such as
				// DayRewards0 to DayRewards4.
				if (!arrayLengths.TryGetValue(field.Name, out length) || type.GetElementType().Assembly != typeof(GameObject).Assembly) continue;
				var array = Array.CreateInstance(type.GetElementType(), length);
				for (int i = 0; i < length; i++) array.SetValue(Make(component, type.GetElementType(), field.Name + i), i);
				field.SetValue(component, array);
			}
			else
			{
				object value = Make(component, type, field.Name);
				// A null from Make leaves the field null, to be set by hand or not at all.
				if (value != null) field.SetValue(component, value);
			}
		}
	}

	static object Make(Component owner, Type type, string name)
	{
		// A type from any assembly other than the one that defines GameObject gives null.
		if (type.Assembly != typeof(GameObject).Assembly) return null;
		if (type == typeof(GameObject)) return Child(owner.gameObject, name);
		if (type == typeof(Transform)) return Child(owner.gameObject, name).transform;
		if (type == typeof(Texture2D)) return new Texture2D(256, 256) { name = name };
		if (typeof(Component).IsAssignableFrom(type))
		{
			var component = Child(owner.gameObject, name).AddComponent(type);
			var panel = component as UIPanel;
			// Only panels get an alpha here; other components keep the alpha their type starts
			// with.
			if (panel != null) panel.alpha = visiblePanels.Contains(name) ? 1f : 0f;
			return component;
		}
		// Other engine objects are built only when they have a public parameterless constructor.
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}
}
