using UnityEngine;

public class CarGUI : MonoBehaviour {

	// Pointed at the selected car by ChangeCar.
	public TransformCarController car;
}
