using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Same-direction traffic, moved by its transform. CarAIControl calls Move once per physics step;
/// DecideLaneChanging (the horn) sends it to a neighbouring lane.
/// </summary>
public class TransformCarControllerAI : MonoBehaviour {

	// 1..4, left to right
	public int lane = 1;
	// -1 moving left, 1 moving right, 0 in its lane
	public int ChangingLane = 0;
	public float MaxSpeed = 0.35f;

	// The middles of InGameNotifier's lane bands.
	public static readonly float[] laneCentres = {-3.0209f, -1.1068f, 1.1068f, 3.0209f};
	private const float LaneChangeSpeed = 0.04f;

	public void Move(float steer, float accel)
	{
		Vector3 position = transform.position;
		position.z += MaxSpeed * accel;

		int targetLane = lane + ChangingLane;
		float targetX = laneCentres[targetLane - 1];
		if(position.x < targetX - LaneChangeSpeed)
		{
			position.x += LaneChangeSpeed;
		}
		else if(position.x > targetX + LaneChangeSpeed)
		{
			position.x -= LaneChangeSpeed;
		}
		else
		{
			position.x = targetX;
			if(ChangingLane != 0)
			{
				lane = targetLane;
				ChangingLane = 0;
			}
		}

		transform.position = position;
	}

	public void DecideLaneChanging()
	{
		if(ChangingLane != 0)
		{
			return;
		}

		if(lane == 1)
		{
			ChangingLane = 1;
		}
		else if(lane == 4)
		{
			ChangingLane = -1;
		}
		else
		{
			ChangingLane = Random.Range(0, 2) == 0 ? -1 : 1;
		}
	}
}
