/*
 * Each frame gives this object the car's rotation and reads the steering and throttle axes into h
 * and v.
 */
using UnityEngine;

public class CarCamInteriorTarget : MonoBehaviour {

	public GameObject car;
	private float h;
	private float v;
	private bool Collide;
	private int collisionint;
	private float speed = 5f;


	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

		// Steering mode 2 reads the Horizontal1 axis; any other mode reads Horizontal.
		if(Shared.Instance.Steeringmode == 2)
		{
			h= CrossPlatformInput.GetAxisRaw("Horizontal1");
			v= CrossPlatformInput.GetAxis("Vertical");
		}	
		else{

			h= CrossPlatformInput.GetAxisRaw("Horizontal");
			v= CrossPlatformInput.GetAxis("Vertical");
		}

	
		transform.rotation = car.transform.rotation;

	

	}  





}
