// Stand-in for Unity's old sample CrossPlatformInput: virtual axes and buttons that the host's
// controls (touch controls, here the start's typed commands) set and the game's scripts read.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	static readonly Dictionary<string, int> pressedFrames = new Dictionary<string, int>();

	/// <summary>The virtual axis' value, 0 when it was never set.</summary>
	public static float GetAxis(string name)
	{
		float value;
		return axes.TryGetValue(name, out value) ? value : 0f;
	}

	/// <summary>A virtual axis has no smoothing, so its raw value is its value.</summary>
	public static float GetAxisRaw(string name)
	{
		return GetAxis(name);
	}

	/// <summary>True only during the frame the button went down.</summary>
	public static bool GetButtonDown(string name)
	{
		int frame;
		return pressedFrames.TryGetValue(name, out frame) && frame == Time.frameCount;
	}

	public static void SetAxis(string name, float value)
	{
		axes[name] = value;
	}

	/// <summary>Presses the button for the next frame (the engine counts Time.frameCount up as a frame begins).</summary>
	public static void SetButtonDown(string name)
	{
		pressedFrames[name] = Time.frameCount + 1;
	}
}
