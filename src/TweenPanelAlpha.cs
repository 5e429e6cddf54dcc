/*
 * NGUI tweener that fades the first UIPanel found on this object or its children. Awake caches the
 * panel, and the UITweener base calls OnUpdate with the tween factor.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/PanelAlpha")]
public class TweenPanelAlpha : UITweener
{
	private Transform mTrans;
	private UIPanel mPanel;
	

	
	public float from = 1f;
	public float to = 1f;

	public float alpha { get { return mPanel.alpha; } set { mPanel.alpha = value; } }
	void Awake ()
	{
		mPanel = GetComponentInChildren<UIPanel>();
	}
	protected override void OnUpdate (float factor, bool isFinished)
	{
		
		// Linear blend, for example from 1 to 0 at factor 0.25 gives alpha 0.75.
		alpha = Mathf.Lerp(from, to, factor);
	}

public static TweenAlpha Begin (GameObject go, float duration, float alpha)
{
			TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
			comp.from = comp.alpha;
			comp.to = alpha;
			return comp;
}
}
