// Stand-in for NGUI's UIWidget: a drawn rectangle with a tint colour; its alpha is the colour's alpha.
using UnityEngine;

public class UIWidget : UIRect
{
	Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}
}
