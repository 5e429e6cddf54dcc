using UnityEngine;



public class EnvPatcher : MonoBehaviour {

	public GameObject[] envs;
	public GameObject changePoint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Runs in LateUpdate so it acts after movement in the frame.
	/// </summary>
	void LateUpdate () {
	
			
			for(int i = 0; i < envs.Length; i++)
			{
				// A segment more than 100 units behind the change point jumps 300 ahead. That
				// assumes the segments together span 300 units.
				if(envs[i].transform.position.z + 100 < changePoint.transform.position.z){
					
					envs[i].transform.position = new Vector3(0, 0, envs[i].transform.position.z + 300);		
				
				}
			}
	}

} 
