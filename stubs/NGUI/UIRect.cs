// Stand-in for NGUI's UIRect: the base of widgets and panels. It holds the rectangle's alpha and
// its four anchor points, whose absolute part is the pixel offset from the anchor target.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		/// <summary>Offset in pixels from the anchor target's edge.</summary>
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	float mAlpha = 1f;

	/// <summary>Opacity from 0 (hidden) to 1 (opaque); a panel's alpha is clamped to that range.</summary>
	public virtual float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
