// Stand-in for NGUI's TweenRotation: turns the transform's localRotation from `from` to `to`.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Quaternion from = Quaternion.identity;
	public Quaternion to = Quaternion.identity;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Slerp(from, to, factor);
	}

	/// <summary>Turns go from its local rotation to rot; with no duration it is there at once.</summary>
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
		comp.from = go.transform.localRotation;
		comp.to = rot;
		comp.LandIfInstant();
		return comp;
	}
}
