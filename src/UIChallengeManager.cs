/*
 * Runs challenge mode. Start freezes time, loads the saved challenge number from a JSON file under
 * persistentDataPath, and either shows that challenge's description or an unlock prompt.
 * PlayPressed resumes time. Completion awards 500 currency, advances the number (15 wraps to 1)
 * and saves it; failure shows the failed panel. Both outcomes show an ad unless a PlayerPrefs key
 * holds a set value, cycling ad types through a static counter. Retry and next reload the active
 * scene, so Start runs again with the saved number.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UIChallengeManager : MonoBehaviour {

	public  ChangeEnv ChEnv;
	/// <summary>
	/// One-based challenge number; descriptions is indexed by Challangeno minus 1. A saved file
	/// overrides the inspector value.
	/// </summary>
	public int Challangeno;
	private bool playAble;
	public UIPanel challangePannel;
	public UILabel PopUpText;
	public UIPanel challangeCompletePannel;
	public UILabel challangeCompleteText;
	public UIPanel challangeFailedPannel;
	public UIPanel unlockDescriptionPannel;
	public UILabel unlockDescriptionText;
	public UILabel challangeFailedText;
	public UILabel TotallcashLabel;

	public string[] Challenge_text;
	public string[] descriptions;


	public InGameNotifier inGameNotifier;

	public bool shouldPickChallengeNoFromInspector;


	string ChallaengeCompleteString="Congratulations you have completed the challange ";
	string ChallaengeFailedString="Sorry you are failed in this challenge";
	string LastChallaengeCompleteString="Congratulations you have completed all the challenges ";

	// Use this for initialization
	void Start () {
		// Time stays frozen until PlayPressed sets timeScale back to 1. load must run before the
		// description so the saved number is the one checked.
		Time.timeScale = 0f;
		load ();
		ShowChallaengeDescription ();
	  
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so while timeScale is 0 this wait does not advance.
	/// </summary>
	IEnumerator test()
	{
		yield return new WaitForSeconds (2f);
		OnChallangeComplete ();
	}
	public void ShowChallaengeDescription()
	{
		IsPlayAbleOrNot (Challangeno);
		
	}

	public void ChallaengeDescription()
	{
		challangePannel.alpha = 1;

		// Challangeno 1 reads descriptions[0]; a number outside 1 to the array length throws.
		PopUpText.text = descriptions [Challangeno - 1];
	}
	/// <summary>
	/// Only the challenge number is serialized, and the file is overwritten on each save.
	/// </summary>
	public void save()
	{
		challengeData data = new challengeData();
		data.challengeNo = Challangeno;
		
		File.WriteAllText(Application.persistentDataPath + "/ChallangeInfo.dit", JsonUtility.ToJson(data));
	}
	
	
	/// <summary>
	/// A missing file leaves Challangeno unchanged, and an ArgumentException from bad JSON is
	/// swallowed with the same result.
	/// </summary>
	public void load()
	{
		
		if (File.Exists(Application.persistentDataPath + "/ChallangeInfo.dit"))
		{
			challengeData data = null;
			try
			{
				data = JsonUtility.FromJson<challengeData>(File.ReadAllText(Application.persistentDataPath + "/ChallangeInfo.dit"));
			}
			catch (ArgumentException)
			{
			}
			
			if (data != null)
			{
				Challangeno = data.challengeNo;
			}
			
		}
	}
	public void PlayPressed()
	{
		challangePannel.alpha = 0;

		Time.timeScale = 1;
		print ("play pressed");


	}
	public void PlayNextChallengePressed()
	{
		challangeCompletePannel.alpha = 0;
		// Reloading runs Start on the new instance, which loads the number OnChallangeComplete
		// already advanced and saved.
		SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().buildIndex);
	}


	public void RetryPresssed()
	{
		challangeFailedPannel.alpha = 0;

		SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Static, so it survives scene reloads and is shared by the complete and fail paths. Counts 1,
	/// 2 and 3 show an interstitial; the fourth shows a Unity ad and resets to 0.
	/// </summary>
	static int counter=0;
	public void OnChallangeComplete()
	{
		// When this key holds the set value, no ad is shown.
		if (PlayerPrefs.GetInt ("Re112233") == 6676) {
		} else {
			counter++;		
			if (counter < 4) {
				AdsController.instance.ShowInterstitial ();
			} else {
				UnityAdsHelper.ShowAd ();
			
				counter = 0;
			}
		}

			// Currency is persisted through SaveScore before the label is refreshed.
			Shared.Instance.currency += 500;
			Shared.Instance.SaveScore();
			TotallcashLabel.text = Shared.Instance.currency.ToString();
			
			Time.timeScale = 0f;
			challangeCompletePannel.alpha = 1;
			// Challenge 14 advances to 15 with the normal message; challenge 15 resets to 1 with
			// the final message. save then stores the next challenge.
			if (Challangeno < 15) {
				challangeCompleteText.text = ChallaengeCompleteString;

			Challangeno++;
			} else {
				challangeCompleteText.text = LastChallaengeCompleteString;
			Challangeno = 1;
			}
			save();
	}
	

	IEnumerator RestartScene()
	{
		
		
		yield return new WaitForSeconds(1);

	}
	/// <summary>
	/// Challangeno is left unchanged, so a retry reloads the same challenge.
	/// </summary>
	public void OnChallangeFail()
	{

		print ("i am  OnCHallangeFail and I am called challanege no is ");
		Time.timeScale = 0f;

		challangeFailedPannel.alpha = 1;
		challangeFailedText.text = ChallaengeFailedString;
		if (PlayerPrefs.GetInt ("Re112233") == 6676) {
		} else {
			counter++;		
			if (counter < 4) {
				AdsController.instance.ShowInterstitial ();
			} else {
				UnityAdsHelper.ShowAd ();
				
				counter = 0;
			}
		}
	}


	/// <summary>
	/// Challenges 1 to 10 and 15 only show the description. Challenge 11 needs car index 1 unlocked
	/// and a selected car other than 01. Challenge 12 needs level2 unlocked and switches
	/// environment. Challenge 13 enables two-way traffic, and challenge 14 sets mode 1. Any other
	/// number matches no case, so no panel appears and time stays frozen.
	/// </summary>
	public void IsPlayAbleOrNot(int levelNo)
	{
		switch (levelNo) {
		case 1:
			playAble = true;
			ChallaengeDescription ();
			break;
			
		case 2:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 3:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 4:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 5:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 6:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 7:
			playAble = true;
			ChallaengeDescription ();
			break;
		case 8:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 9:
			playAble = true;
			ChallaengeDescription ();
			break;

		case 10:
			playAble = true;
			ChallaengeDescription ();
			break;
		case 11:
			// The locked flag is stored as a string; a value above zero blocks the challenge,
			// hides the description and keeps time frozen.
			if (float.Parse(Shared.Instance.carLocked[1]) > 0) {
				print ("we are inside if and value of car is  "+Shared.Instance.carLocked[1]);
				unlockDescriptionText.text="You need to unlock 2nd car to play this challenge";
				unlockDescriptionPannel.alpha = 1;
				challangePannel.alpha = 0;
				Time.timeScale = 0f;

			} else if (PlayerPrefs.GetString ("SelectedCar", "01") == "01") {
				unlockDescriptionText.text="You can not play this challenge with first car select any other car";
				unlockDescriptionPannel.alpha = 1;
				challangePannel.alpha = 0;
				Time.timeScale = 0f;
			} else {
				playAble = true;
				ChallaengeDescription ();
			}
			break;

		case 12:			
			// level2 defaults to yes, so the environment counts as locked until that key holds
			// another value.
			if (PlayerPrefs.GetString ("level2", "yes") != "yes") {
				playAble = true;
				ChEnv.ActivateSecondEnvoirement ();
				ChallaengeDescription ();


			} else {
				unlockDescriptionText.text="You need to unlock 2nd envoirement to play this level";
				unlockDescriptionPannel.alpha = 1;
			}
			break;

		case 13:
			playAble = true;
			inGameNotifier.TwoWayTrafficActivatorInChallengeMode();
			ChallaengeDescription ();
			break;

		case 14:
			Shared.Instance.mode=1;
			playAble = true;
			ChallaengeDescription ();
			break;
		case 15:
			playAble = true;
			ChallaengeDescription ();
			break;
			
		}
	}

}
/// <summary>
/// JsonUtility serializes the public challengeNo field to the save file.
/// </summary>
[Serializable]
class challengeData
{
public	int challengeNo;	
}
