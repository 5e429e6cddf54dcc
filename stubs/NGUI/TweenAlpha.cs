// Stand-in for NGUI's TweenAlpha: fades the alpha of the UIRect (widget or panel) on its object,
// or the first one under it, from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	UIRect rect
	{
		get
		{
			if (mRect == null) mRect = GetComponentInChildren<UIRect>();
			return mRect;
		}
	}

	/// <summary>The tweened alpha; 1 when there is no UIRect to fade, and setting it then does nothing.</summary>
	public float alpha
	{
		get { return rect != null ? rect.alpha : 1f; }
		set { if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = from * (1f - factor) + to * factor;
	}
}
