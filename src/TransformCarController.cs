using UnityEngine;

/// <summary>
/// The player car, moved by its transform with no physics. CarUserControl calls Move once per
/// physics step; velo is in units per step along z.
/// </summary>
public class TransformCarController : MonoBehaviour {

	public float velo;
	// Inspector values; InGameNotifier overwrites them from the Shared tables.
	public float MaxSpeed = 0.6f;
	public float MinSpeed = 0.15f;
	public float MaxSteer = 5f;
	public float brakeValue = 0.006f;

	public int health = 100;
	public bool isDestroyed;
	public bool isGearChanging;
	public bool UsingInteriorCam;
	public bool isTimerActive;
	public float distanceCovered;

	public GameObject centerFrontSpark;
	public GameObject rightFrontSpark;
	public GameObject leftFrontSpark;

	private const float Acceleration = 0.002f;
	private const float WreckDeceleration = 0.01f;
	private const float SteerFactor = 0.01f;
	// The outer edges of InGameNotifier's lane bands.
	private const float RoadEdge = 3.7723f;
	private const float GearSize = 0.1f;
	private const float GearChangeTime = 0.25f;

	private int gear;
	private float gearChangeTimer;

	public void Move(float h, float v)
	{
		Vector3 position = transform.position;

		if(isDestroyed)
		{
			// A wreck rolls to a stop and takes no input.
			velo -= WreckDeceleration;
			if(velo < 0)
			{
				velo = 0;
			}
		}
		else
		{
			if(v < 0)
			{
				velo -= brakeValue;
			}
			else
			{
				velo += Acceleration;
			}
			if(velo < MinSpeed)
			{
				velo = MinSpeed;
			}

			position.x = Mathf.Clamp(position.x + h * MaxSteer * SteerFactor, -RoadEdge, RoadEdge);
		}
		// Checked last, so MaxSpeed 0 (the countdown) keeps the car still.
		if(velo > MaxSpeed)
		{
			velo = MaxSpeed;
		}

		position.z += velo;
		transform.position = position;
		distanceCovered += velo;

		UpdateGear();
	}

	/// <summary>
	/// isGearChanging stays on for GearChangeTime of game time after velo crosses a gear.
	/// </summary>
	private void UpdateGear()
	{
		gearChangeTimer -= Time.fixedDeltaTime;

		int newGear = (int)(velo / GearSize);
		if(newGear != gear)
		{
			gear = newGear;
			gearChangeTimer = GearChangeTime;
		}

		isGearChanging = gearChangeTimer > 0;
	}
}
