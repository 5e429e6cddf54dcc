// Stand-in for NGUI's UISprite: an atlas sprite widget; fillAmount is how much of a filled sprite
// (such as a stat bar) is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	float mFillAmount = 1f;

	/// <summary>Drawn part of the sprite, clamped to 0..1 as NGUI does.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
