/*
 * Each frame rotates the wheel about Y by the raw horizontal input times speed. It uses a second
 * input axis in steering mode 2 and skips rotation while the Collision preference equals 1.
 */
using UnityEngine;

public class SteeringwheelPlayer : MonoBehaviour {

	public GameObject Steeringwheel;
	private float h;
	public float speed=1.5f;
	public bool Collide;
	private int collisionint;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (Shared.Instance.Steeringmode == 2) 
		{
			h=CrossPlatformInput.GetAxisRaw("Horizontal1");
		}else{
			h=CrossPlatformInput.GetAxisRaw("Horizontal");
		}
		collisionint = PlayerPrefs.GetInt ("Collision");
		if (collisionint == 1) {
		}else {
			Steeringwheel.transform.Rotate(0f,h*speed, 0f);

		}
	}
}
