/*
 * Shows Ctrls[0] for isTilt or Ctrls[1] for isAnalog, read from PlayerPrefs key Controller
 * (default isTilt). The ChangeCtrls button flips the choice, saves it and reloads the scene so
 * that Awake applies it.
 */
using UnityEngine;



public class ChangeControl : MonoBehaviour {
	
	public string selectedCtrl;
	public GameObject[] Ctrls;
	
	
	void Awake ()
	{
		selectedCtrl = PlayerPrefs.GetString("Controller", "isTilt");
		SetSelectedControl();
	}
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CrossPlatformInput.GetButtonDown("ChangeCtrls"))
		{
			switch (selectedCtrl)
			{
				case "isTilt":
					selectedCtrl = "isAnalog";
					break;
				case "isAnalog":
					selectedCtrl = "isTilt";
					break;
					
			}
			
			PlayerPrefs.SetString("Controller", selectedCtrl);
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
		
		
		
	}
	
	void SetSelectedControl()
	{
		// Any other saved string leaves both objects as the scene has them.
		switch (selectedCtrl)
		{
			case "isTilt":
				Ctrls[0].SetActive (true);
				Ctrls[1].SetActive (false);
				break;
			case "isAnalog":
				Ctrls[0].SetActive (false);
				Ctrls[1].SetActive (true);
				break;
		}
	}
	
	
}
