using UnityEngine;
using System.Collections;

public class ObjectPositionReseter : MonoBehaviour 
{
    public GameObject car;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine("resetter");
	}
	
	// Update is called once per frame
	void Update ()
    {
	   
	}
    IEnumerator resetter()
    {
        // Scaled time, so this waits indefinitely while timeScale is zero.
        yield return new WaitForSeconds(2);

            print ("here reseting the position");

            // The world copy comes last, so it holds whatever parents the car and this object have.
            car.transform.localPosition = this.gameObject.transform.localPosition;
            car.transform.localRotation = this.gameObject.transform.localRotation;
            car.transform.position = this.gameObject.transform.position;
            car.transform.rotation = this.gameObject.transform.rotation;

    }
}
