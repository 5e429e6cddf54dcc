using UnityEngine;

public class DummyTarget : MonoBehaviour {

	public GameObject car;
	public float dist;
	public float hieght;
	// Use this for initialization
	void Start () {
		
		// X is pinned to 0; the height offset is added only once here, and Update then keeps that
		// height.
		transform.position = new Vector3(0,transform.position.y + hieght,car.transform.position.z - dist);

	}
	
	// Update is called once per frame
	void Update () {
		
		// Follows only the car's Z, staying dist behind it.
		transform.position = new Vector3(0,transform.position.y,car.transform.position.z - dist);
		
	}
}
