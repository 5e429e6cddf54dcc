// Stand-in for NGUI's UIPlayTween: plays every tween on a target object forward or back.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	/// <summary>The object whose tweens are played; this object when left empty.</summary>
	public GameObject tweenTarget;

	void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		// NGUI's default (ifDisabledOnPlay = DoNothing): a target that is not active is left alone.
		if (!go.activeInHierarchy) return;
		foreach (UITweener tw in go.GetComponents<UITweener>()) tw.Play(forward);
	}
}
