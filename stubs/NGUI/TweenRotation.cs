// Stand-in for NGUI's TweenRotation: turns the transform's localRotation from `from` to `to`.
using UnityEngine;
using N = System.Numerics;

public class TweenRotation : UITweener
{
	public Quaternion from = Quaternion.identity;
	public Quaternion to = Quaternion.identity;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (factor <= 0f) transform.localRotation = from;
		else if (factor >= 1f) transform.localRotation = to;
		else transform.localRotation = Slerp(from, to, factor);
	}

	// The engine stand-in's Quaternion has no Slerp yet, so the turn is done here.
	static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		N.Quaternion q = N.Quaternion.Slerp(new N.Quaternion(a.x, a.y, a.z, a.w), new N.Quaternion(b.x, b.y, b.z, b.w), t);
		return new Quaternion(q.X, q.Y, q.Z, q.W);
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
