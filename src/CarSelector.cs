using UnityEngine;

	public class CarSelector : MonoBehaviour {

	public GameObject[] cars;
	public string selectedCar = "01";

	/// <summary>
	/// Hides every car, then shows only the child named "Car" plus selectedCar. If no such child
	/// exists, .gameObject throws on null.
	/// </summary>
	void Awake ()
	{
		for (int i = 0; i < cars.Length; i++) 
		{
			cars[i].gameObject.SetActive(false);
		}

		GameObject newCar = transform.FindChild("Car" + selectedCar).gameObject;
		newCar.SetActive(true);

		
	}



	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

		
	}



	}
