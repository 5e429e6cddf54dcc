using UnityEngine;

/// <summary>
/// Oncoming traffic: drives itself toward -z in its own lane and never changes lanes. Each time
/// it is enabled it starts again at spawnPoint (CarUserControl.carsSpawnPoint, 90 ahead of the
/// player).
/// </summary>
public class TransformCarControllerAI2Way : MonoBehaviour {

	// 1..4, left to right
	public int lane = 1;
	// Always 0; read by Indicator2Way.
	public int ChangingLane = 0;
	public float MaxSpeed = 0.35f;
	public Transform spawnPoint;

	void OnEnable()
	{
		transform.position = new Vector3(TransformCarControllerAI.laneCentres[lane - 1], transform.position.y, spawnPoint.position.z);
	}

	void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.z -= MaxSpeed;
		transform.position = position;
	}
}
