/*
 * Keeps one of three environment objects active by code 01 to 03. Awake takes the code from
 * Shared.Instance.env. The ChangeEnv button cycles it, writes it to Shared and PlayerPrefs, and
 * reloads the scene.
 */
using UnityEngine;

public class ChangeEnv : MonoBehaviour {

	public string selectedEnv;
	public GameObject[] Envs;
	
	
	
	void Awake ()
	{
		// Reads the environment from Shared, which the button keeps in step with PlayerPrefs.
		selectedEnv = Shared.Instance.env;
		SetSelectedEnv();
	}


	// Update is called once per frame
	void Update () 
	{
		if(CrossPlatformInput.GetButtonDown("ChangeEnv"))
		{
			switch (selectedEnv)
			{
			case "01":
				selectedEnv = "02";
				break;
			case "02":
				selectedEnv = "03";
				break;
			case "03":
				selectedEnv = "01";
				break;
			}
			Shared.Instance.env = selectedEnv;
			PlayerPrefs.SetString("SelectedEnv", selectedEnv);
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
		
	}

	/// <summary>
	/// Switches to environment 02 at once, without the reload that the button uses.
	/// </summary>
	public void ActivateSecondEnvoirement()
	{
		selectedEnv = "02";
		Shared.Instance.env = "02";
		PlayerPrefs.SetString("SelectedEnv", selectedEnv);
		SetSelectedEnv();

	}

	public void SetSelectedEnv()
	{
		// Codes 01 to 03 map to Envs indices 0 to 2. Any other code leaves the objects unchanged.
		switch (selectedEnv)
		{
			case "01":
				Envs[0].SetActive (true);
				Envs[1].SetActive (false);
				Envs[2].SetActive (false);
				break;
			case "02":
				Envs[0].SetActive (false);
				Envs[1].SetActive (true);
				Envs[2].SetActive (false);
				break;
			case "03":
				Envs[0].SetActive (false);
				Envs[1].SetActive (false);
				Envs[2].SetActive (true);
				break;
		}
	}
	
}
