using UnityEngine;

public class FlashLight : MonoBehaviour {

	public TransformCarController car;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// The renderer is on only while the car is changing gear.
		GetComponent<Renderer>().enabled = car.isGearChanging;
	}
}
