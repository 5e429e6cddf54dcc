// Stand-in for NGUI's UITweener: the base of all tweens. An enabled tween moves its factor from 0
// to 1 (or back, when played in reverse) over duration seconds of unscaled time, as NGUI's default
// ignoreTimeScale does, hands each step to OnUpdate and disables itself when it arrives.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>Seconds from one end to the other; 0 or less lands at once.</summary>
	public float duration = 1f;

	float mFactor;
	int mDirection = 1;
	int mBeganFrame = -1;

	/// <summary>Where the tween is, from 0 (start) to 1 (end).</summary>
	public float factor { get { return mFactor; } }

	/// <summary>Applies the tween at the given factor.</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		// The frame the tween was begun or played already had its time pass before that call.
		float delta = Time.frameCount == mBeganFrame ? 0f : Time.unscaledDeltaTime;
		float step = duration > 0f ? delta / duration : 1f;
		mFactor = Mathf.Clamp01(mFactor + step * mDirection);
		bool finished = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
		OnUpdate(mFactor, finished);
		if (finished) enabled = false;
	}

	/// <summary>Runs the tween toward its end (forward) or its start (back) from where it is now.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		mBeganFrame = Time.frameCount;
		enabled = true;
		LandIfInstant();
	}

	/// <summary>A tween with no duration goes straight to the end it is heading for.</summary>
	protected void LandIfInstant()
	{
		if (duration > 0f) return;
		mFactor = mDirection > 0 ? 1f : 0f;
		OnUpdate(mFactor, true);
		enabled = false;
	}

	/// <summary>
	/// Gets or adds a T on go and restarts it forward from factor 0 over duration. The caller sets
	/// the subclass's from and to after this returns, so a 0-second tween begun here lands on its
	/// next Update (the subclasses' own Begin methods land it at once).
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1;
		comp.mBeganFrame = Time.frameCount;
		comp.enabled = true;
		return comp;
	}
}
