using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public GameObject backMirrorCam;
	public GameObject ChallangeManager;

	void  Awake()
	{
		// Activated in Awake so the challenge manager is enabled before any Start runs.
		if(	Shared.Instance.isChallengeMode)
			ChallangeManager.SetActive(true);
	}
	// Use this for initialization
	void Start () {
		StartCoroutine ("ObjectActivator",backMirrorCam);
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator ObjectActivator(GameObject obj)
	{
		yield return new WaitForSeconds (3);
		obj.SetActive(true);
	}
}
