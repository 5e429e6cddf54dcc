using UnityEngine;

public class CarWheel : MonoBehaviour {

	public TransformCarController car;
	Vector3 angles = Vector3.zero;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins the wheel by velo times 50 degrees per frame, wrapped below 360; at velo 2 that is
		// 100 degrees a frame.
		angles.x = (angles.x + car.velo * 50) % 360;
		transform.localRotation = Quaternion.Euler(angles);
	
	}
}
