// A player's session: the game started on its own save folder through the start's host, driven by
// the start's typed commands. Launch resets what a new process would start without: the game's
// statics and the stand-ins' records.
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Session
{
	public readonly StringWriter log = new StringWriter();
	public readonly string folder = Path.Combine(Path.GetTempPath(), "racer-" + Guid.NewGuid().ToString("N"));
	Host host;

	public Session() { Launch(); }

	public void Launch()
	{
		SetStatic(typeof(Shared), "instance", null);
		SetStatic(typeof(setup.Setup), "instance", null);
		SetStatic(typeof(Purchaser), "m_StoreController", null);
		SetStatic(typeof(Purchaser), "m_StoreExtensionProvider", null);
		SetStatic(typeof(InGameNotifier), "counter", 0);
		SetStatic(typeof(UIChallengeManager), "counter", 0);
		StandardPurchasingModule.Instance().paysForTests = false;
		StandardPurchasingModule.Instance().owned.Clear();
		Social.Reset();
		InterstitialAd.shown.Clear();
		Advertisement.shownCount = 0;
		AudioListener.volume = 1f;
		foreach (string axis in new[] { "Horizontal", "Horizontal1", "Vertical" }) CrossPlatformInput.SetAxis(axis, 0f);
		host = new Host(log);
		host.Boot(folder);
	}

	/// <summary>Quits (saving PlayerPrefs) and starts again on the same save folder.</summary>
	public void Restart()
	{
		host.Quit();
		Launch();
	}

	public void Do(params string[] commands)
	{
		foreach (string command in commands) host.Execute(command);
	}

	/// <summary>Main menu to the mode screen: Race, then Next on the car shown.</summary>
	public static readonly string[] ToModes = { "tap OnRaceClick", "tap OnCarSelectionNextClick" };

	/// <summary>Menu to race: the mode button, normal difficulty, first road, then the countdown.</summary>
	public void StartRace(string mode = "GameMode1")
	{
		Do(ToModes);
		Do("tap " + mode, "tap OnDifficultyNormalClick", "tap OnLevelSelectionNextClick", "wait 4");
	}

	public InGameNotifier Race { get { return GameObject.FindGameObjectWithTag("InGame").GetComponent<InGameNotifier>(); } }
	public ButtonsNotifier Menu { get { return GameObject.Find("UIRoot").GetComponent<ButtonsNotifier>(); } }
	public TransformCarController Car { get { return Race.CurrentCar; } }

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string label) { return Find<UILabel>(label).text; }
	public static float Alpha(string widget) { return Find<UIRect>(widget).alpha; }
	public static bool Active(string name) { return GameObject.Find(name) != null; }

	static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}
}
