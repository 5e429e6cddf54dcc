using UnityEngine;

public class CarWheelZAxis : MonoBehaviour {

	public TransformCarController car;
	Vector3 angles = Vector3.zero;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Same as CarWheel but spins around Z with the sign flipped, so the wheel turns the other
		// way.
		angles.z = (angles.z + car.velo * - 50) % 360;
		transform.localRotation = Quaternion.Euler(angles);
	
	}
}
