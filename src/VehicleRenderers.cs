using UnityEngine;

public class VehicleRenderers : MonoBehaviour {

}
