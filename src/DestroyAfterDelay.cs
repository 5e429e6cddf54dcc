using UnityEngine;

public class DestroyAfterDelay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Destroys the whole object two seconds after Start, however it got here.
		Destroy (this.gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
