// The host's part of the start: boots the engine with the two scene builders, prints what the game
// logs, and carries out typed commands: tap, wait, axis, press, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	static readonly string[] toggleSprites = { "sound", "music", "replay", "control01", "control02" };
	static Application.LogCallback printer;
	readonly TextWriter output;

	/// <summary>The newest host prints the game's log; one started before it stops printing.</summary>
	public Host(TextWriter output)
	{
		this.output = output;
		Application.logMessageReceived -= printer;
		printer = (message, stackTrace, type) => output.WriteLine(message);
		Application.logMessageReceived += printer;
	}

	public void Boot(string saveFolder)
	{
		Engine.Boot(saveFolder, Scenes.Names, Scenes.Build);
		Engine.Step(1f / 60f);
	}

	public void Quit()
	{
		Engine.Quit();
	}

	public void Execute(string line)
	{
		int hash = line.IndexOf('#');
		string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		output.WriteLine("> " + string.Join(" ", words));
		switch (words[0])
		{
			case "tap": Tap(words[1]); break;
			case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "axis": CrossPlatformInput.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "press": CrossPlatformInput.SetButtonDown(words[1]); Settle(); break;
			case "show": Show(); break;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
	}

	/// <summary>
	/// A tapped NGUI button: as on a device, only a button that is shown and enabled takes the tap,
	/// then its method runs and the game settles.
	/// </summary>
	void Tap(string method)
	{
		List<KeyValuePair<UIButton, MonoBehaviour>> buttons;
		if (!Scenes.ButtonsByMethod.TryGetValue(method, out buttons))
		{
			output.WriteLine("no button calls " + method + " in this scene");
			return;
		}
		var shown = buttons.Where(b => Shown(b.Key.transform)).ToList();
		var tapped = shown.FirstOrDefault(b => b.Key.isEnabled);
		if (tapped.Key == null)
		{
			output.WriteLine(method + (shown.Count == 0 ? ": button hidden" : ": button disabled"));
			return;
		}
		try { tapped.Value.GetType().GetMethod(method, Type.EmptyTypes).Invoke(tapped.Value, null); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		Settle();
	}

	/// <summary>Shown: it and each object above it active, not scaled to zero, and no panel or widget on them at alpha 0.</summary>
	static bool Shown(Transform t)
	{
		for (; t != null; t = t.parent)
			if (!t.gameObject.activeSelf || t.localScale == Vector3.zero || t.GetComponents<UIRect>().Any(r => r.alpha <= 0f)) return false;
		return true;
	}

	/// <summary>Two frames: the one the input lands in, and a first frame for a scene it loads.</summary>
	static void Settle()
	{
		Engine.Step(1f / 60f);
		Engine.Step(1f / 60f);
	}

	void Show()
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		var panels = UnityEngine.Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0f).Select(p => p.name);
		output.WriteLine("panels: " + string.Join(", ", panels));
		foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.alpha > 0f && !string.IsNullOrEmpty(l.text)))
			output.WriteLine("  " + label.name + ": " + label.text);
		var shown = UnityEngine.Object.FindObjectsOfType<UI2DSprite>()
			.Where(s => (toggleSprites.Contains(s.name) || s.name.EndsWith("Locked")) && s.alpha > 0f && s.transform.localScale != Vector3.zero)
			.Select(s => s.name);
		output.WriteLine("shown: " + string.Join(", ", shown));
		if (GUI.frameDraws.Count > 1) output.WriteLine("speedometer needle: " + GUI.frameDraws[1].angle.ToString("0") + " degrees");
	}
}
