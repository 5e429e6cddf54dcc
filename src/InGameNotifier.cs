/*
 * Runs one race scene: it reads saved settings, picks the player's car, plays a 3-2-1-GO
 * countdown, and then drives the HUD, overtake counting, the top-speed timer and the game-over
 * rewards. Start picks the car and sets up traffic, with the car's speeds at zero, and then starts
 * the StartRace coroutine. StartRace ends by calling Begin, which loads the car's real stats and
 * starts the repeating OverTakes and runTimer calls. LateUpdate then calls UpdateGUI and
 * updateEnemyCar on every frame once isGameStarted is true. UpdateGUI does the one-time game-over
 * work when the car is destroyed. The pause, sound, music, control and camera handlers store their
 * choices in PlayerPrefs, which Awake and SetPreferences read back on the next load.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class InGameNotifier : MonoBehaviour {

	public GameObject      Loadsetup;

	private Store          storein;

	/// <summary>
	/// Horizontal input from the on-screen arrows, kept between -1 and 1. Each arrow press moves it
	/// by 0.1, and reset sets it back to 0 one second after a press.
	/// </summary>
	public float h = 0.0f;
	public float r = 0.0f;

	public TransformCarController[]  PlayerCars;
	public TransformCarControllerAI[] AICars;
	public TransformCarControllerAI[] AICars2Way;
	public TransformCarControllerAI2Way[] AICars2WayOp;
	public UIPanel                   PauseScreen;
	public GameObject[]              Cameras;
	private int                      CurrentActiveCamera = 0;
	public TransformCarController    CurrentCar;
	public UILabel                   distance;
	public UILabel                   speed;
	public UILabel                   score;
	public GameObject				 skidsmarks;
	public GameObject				 car;
	public UILabel                   health;
	/// <summary>
	/// Health as shown on the HUD. UpdateGUI moves it down by one point per frame until it matches
	/// CurrentCar.health, so a hit shows as a short countdown rather than a jump.
	/// </summary>
	public int                       healthPer = 100;

	private enum ToggleButtonStates { Closed, Open };
	private ToggleButtonStates       soundstate = ToggleButtonStates.Open;
	private ToggleButtonStates       musicstate = ToggleButtonStates.Open;
	private ToggleButtonStates       tiltcontrolstate = ToggleButtonStates.Open;


	public UI2DSprite                sound;
	public UI2DSprite                music;
	public UI2DSprite                control01;
	public UI2DSprite                control02;

	public UILabel                   GameOverDistance;
	public UILabel                   GameOverDistanceMoney;
	public UILabel                   totalSpeed;
    public UILabel                   totalSpeedMoney;
	public UILabel                   overtake;
	public UILabel                   overtakeMoney;
	public UILabel                   totalMoney;
	public UILabel                   totalHighscore; 
	public UILabel					 TotalLabel;

	private int						 SavedHighscore;
	private int						 playerLane;
	// Cars counted as overtaken, each once until it is ahead of the player again.
	private HashSet<Transform>		 overtaken = new HashSet<Transform>();

	/// <summary>
	/// Number of counted overtakes. At game over each one is worth 20 currency.
	/// </summary>
	public int						 overTakeCount = 0;
	/// <summary>
	/// True while the car's velo is at or above its MaxSpeed. LateUpdate uses it to time stretches
	/// at top speed.
	/// </summary>
	private bool					 isFast= false;
	private float                    timeStart;
	private float                    timeEnd;
	/// <summary>
	/// Total seconds spent at top speed over the whole race, built up each time a stretch ends.
	/// </summary>
	private float                    elapsedTime;
	/// <summary>
	/// When set in the Inspector, StartRace starts the countdown timer after GO in any mode.
	/// </summary>
	public bool						 should_runtimer;

	public UIPanel                   GameOverScreen;
	public VehicleRenderers carTexture;
	public ButtonsNotifier carSelected;
	public UIButton pause;
	public UIButton cameraButton;
	public UILabel topSpeedLabel;
	public UIPlayTween labelTween;
	/// <summary>
	/// Switches showLabel2 between playing the overtake label tween forward and backward.
	/// </summary>
	private bool isActive =true;
	public UILabel overtakeLabel;
	public UIPlayTween labelTween2;
	public double distanceCoverd;
	public string selectedCtrl;
	/// <summary>
	/// Set when the control scheme changes while paused. The resume button then reloads the scene
	/// instead of just unpausing.
	/// </summary>
	private bool isControlSelected;
	public GameObject[] Ctrls;
	public bool isGameEnd = false;

	public UIPanel 					popupAds;
	public GameObject 				replaybut;

	Dictionary<string, string[]> feedProperties;
	public AudioSource[] audio;
	AudioSource audioS;

	public UILabel                       count3;
	public UILabel                       count2;
	public UILabel                       count1;
	public UILabel                       go;
	public bool							 isGameStarted;
	public UIPanel                       healthPanel;
	public UIPanel                       timer;
	public UIPanel                       scorePanel;
	public UILabel						 timerLabel;
	/// <summary>
	/// Seconds left on the countdown timer. runTimer takes 0.1 from it on each call.
	/// </summary>
	public float                         timerCount = 60;
	public UI2DSprite					sp;
	public UI2DSprite					brake;
	public TweenPosition                tweenPos1;
	public TweenPosition                tweenPos2;

	public AudioSource                  hornAudio;
	int ReplayOptionEnabled = 1;

	int Difficulty = 1;
	/// <summary>
	/// Static, so it keeps its value across scene reloads. It counts game overs to choose which ad
	/// service shows the next ad.
	/// </summary>
	static int counter = 0;
	public UIPanel popup;

	public void onAdsPurchaseClick()
	{
		popupAds.alpha = 1;
	}

	public void onAdsPurchaseYes()
	{
		Purchaser.Instance.RemoveAds();
	}

	public void onAdsPurchaseNo()
	{
		popupAds.alpha = 0;
	}

	public void onReplayClicked()
	{
	}
	public void onLeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}


	void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
		}
		else
			Debug.Log ("Failed to authenticate");
	}
	void Awake()
	{

	// ReplayState is written as 0 here and read straight back below, so ReplayOptionEnabled is 0
	// in Awake and the replay button starts hidden. OnReadyForRecording can show it later.
	PlayerPrefs.SetInt("ReplayState",0);
	GetProjectName();
		PlayerPrefs.SetInt ("Collision", 1);
		selectedCtrl = PlayerPrefs.GetString ("Controller","isTilt");

		ReplayOptionEnabled = PlayerPrefs.GetInt ("ReplayState");
		if (ReplayOptionEnabled == 1) 
		{
			replaybut.SetActive (true);
		} else 
		{
			replaybut.SetActive (false);
		}

    	// Difficulty 2 runs the game 1.3 times faster and difficulty 3 runs it 1.4 times faster.
    	// Any other value leaves Time.timeScale as it was. OnPauseScreenRaceClick brings back this
    	// same scale after a pause.
    	Difficulty = PlayerPrefs.GetInt ("Difficulty");
    	if (Difficulty == 1) 
    	{
    		Time.timeScale = 1;
    	} else if(Difficulty ==2)
    	{
    		Time.timeScale = 1.3f;
    	} else if(Difficulty ==3)
    	{
    		Time.timeScale = 1.4f;
    	}

		PlayerPrefs.SetFloat ("Left", 0);
    	PlayerPrefs.SetFloat ("Right", 0);

 	    // SetPreferences has to run before the checks below, because soundstate and musicstate
 	    // only hold the saved choices after it runs. Until then they are still Open.
 	    SetPreferences ();
    	
 		// The first AudioSource on this object is the music. It ignores the listener volume, so
 		// turning sound off (AudioListener.volume = 0) does not mute the music. Music is muted
 		// only through its own volume.
 		audio = GetComponents<AudioSource> ();
		audioS = audio [0];
		audioS.Play();
        audioS.ignoreListenerVolume = true;
		if (musicstate == ToggleButtonStates.Closed) {
		    audioS.volume = 0f;
		}

		if (soundstate == ToggleButtonStates.Closed) {
            AudioListener.volume = 0f;
		}
		
	}
	public string GetProjectName()
	{
		string n = Application.productName;
		Debug.Log("project = " + n);
		return n;
	}
	/// <summary>
	/// Time stops while the game view is hidden and resumes at 1 when it is shown again. The
	/// difficulty scale is not brought back here.
	/// </summary>
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	}
	void SetInit()
	{
		enabled = true;
	}
	void Start ()
	{
		print ("selected car in start is " + PlayerPrefs.GetString ("SelectedCar", "01"));

		Shared.Instance.LoadCarVelocity ();
		Shared.Instance.LoadCarBraking ();
		Shared.Instance.LoadCarHandling ();




		// Maps the saved key "01" to "07" onto PlayerCars[0] to PlayerCars[6], so PlayerCars needs
		// at least seven entries. A key outside that set leaves CurrentCar at its Inspector value.
		switch(PlayerPrefs.GetString("SelectedCar","01"))
		{
			case "01":
				CurrentCar = PlayerCars[0];

				break;
			
			case "02":
				CurrentCar = PlayerCars[1];

				break;
			
			case "03":
				CurrentCar = PlayerCars[2];

				break;
			
			case "04":
				CurrentCar = PlayerCars[3];

				break;
			
			case "05":
				CurrentCar = PlayerCars[4];

				break;
			
			case "06":
				CurrentCar = PlayerCars[5];

				break;
			
			case "07":
				CurrentCar = PlayerCars[6];

				break;
		}

		// The speed, steering and braking limits are zeroed so the car cannot move during the
		// countdown. Begin sets the real values from the car stats.
		CurrentCar.MaxSpeed = 0.0f;
		CurrentCar.MaxSteer = 0;
		CurrentCar.MinSpeed = 0.0f;
		CurrentCar.brakeValue = 0;

		if(CurrentCar.UsingInteriorCam == true)
		{
			PlayerPrefs.SetString("InteriorCam","TRUE");
		}
        else
		{
			PlayerPrefs.SetString("InteriorCam","FALSE");
		}


		go.alpha = 0;
		count3.alpha = 0;
		count2.alpha = 0;
		count1.alpha= 0;
		// Mode 4 hides the health, timer and score panels. Mode 3 shows the timer instead of
		// health. Begin repeats the mode 3 setup and starts runTimer.
		if(Shared.Instance.mode == 4)
		{
			CurrentCar.isTimerActive = false;
			healthPanel.alpha = 0;
			timer.alpha = 0;
			scorePanel.alpha = 0;
		}
		if(Shared.Instance.mode == 3)
		{
			CurrentCar.isTimerActive = true;
			healthPanel.alpha = 0;
			timer.alpha = 1;
			timerLabel.text = "0s";
		}
		// Mode 2 starts with every AI car switched off. Begin turns the two-way sets back on after
		// the countdown, and the one-way AICars stay off.
		if(Shared.Instance.mode == 2)
		{

			for (int i = 0; i < AICars.Length; i++)
			{
				AICars[i].gameObject.SetActive(false);
				AICars[i].enabled = false;
			}
			for (int i = 0; i < AICars2Way.Length; i++)
			{
				AICars2Way[i].gameObject.SetActive(false);
				AICars2Way[i].enabled = false;
			}
			for (int i = 0; i < AICars2WayOp.Length; i++)
			{
				AICars2WayOp[i].gameObject.SetActive(false);
				AICars2WayOp[i].enabled = false;
			}
		}
		else if (Shared.Instance.mode == 1 || Shared.Instance.mode == 3 || Shared.Instance.mode == 4) 
		{
			print ("Level 1 or 3");
			for (int i = 0; i < AICars2Way.Length; i++)
			{
				AICars2Way[i].gameObject.SetActive(false);
				AICars2Way[i].enabled = false;
			}
			for (int i = 0; i < AICars2WayOp.Length; i++)
			{
				AICars2WayOp[i].gameObject.SetActive(false);
				AICars2WayOp[i].enabled = false;
			}
			this.AICars2Way[0].gameObject.SetActive (true);
			this.AICars2Way[0].enabled = true;
			this.AICars2Way[1].gameObject.SetActive (true);
			this.AICars2Way[1].enabled = true;
		}
		// The countdown coroutine calls Begin when it finishes, so the race logic only starts
		// after GO.
		StartCoroutine(StartRace());
	}
	
	/// <summary>
	/// Switches to mode 2 during a race and turns off every one-way AI car. It does not turn on any
	/// two-way car.
	/// </summary>
	public void TwoWayTrafficActivatorInChallengeMode()
	{
		Shared.Instance.mode = 2;
			for (int i = 0; i < AICars.Length; i++)
			{
				AICars[i].gameObject.SetActive(false);
				AICars[i].enabled = false;
			}
	}

	void InitCallback()
	{

	}

	public void OnReadyForRecording (bool enabled) {
		if (enabled) 
		{

			replaybut.SetActive (true);
		} else 
		{
			replaybut.SetActive (false);
		}
	}
	/// <summary>
	/// Called once at the end of StartRace. It loads the selected car's stats, resets the per-race
	/// state and starts the repeating checks.
	/// </summary>
	void Begin()
	{
		isGameEnd = false;
		isControlSelected = false;
		
		CurrentActiveCamera =1;
		SetSelectedControl();
		print ("Select car from main after changing is  "+PlayerPrefs.GetString ("SelectedCar","01"));
		// Car stats are kept as strings in Shared and parsed here. For example, key "03" uses
		// index 2 of carVelocity, carHandling and carBraking. float.Parse throws if a stored
		// string is not a number.
		switch(PlayerPrefs.GetString("SelectedCar","01"))
		{
		case "01":
			CurrentCar = PlayerCars[0];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [0]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [0]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [0]);
			print ("I am in case no 1 ");
			break;
			
		case "02":
			CurrentCar = PlayerCars[1];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [1]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [1]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [1]);
			print ("I am in case no 2 ");
			break;
			
		case "03":
			CurrentCar = PlayerCars[2];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [2]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [2]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [2]);
			print ("I am in case no 3 ");
			break;
			
		case "04":
			CurrentCar = PlayerCars[3];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [3]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [3]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [3]);
			break;
			
		case "05":
			CurrentCar = PlayerCars[4];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [4]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [4]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [4]);
			break;
			
		case "06":
			CurrentCar = PlayerCars[5];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [5]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [5]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [5]);
			break;
			
		case "07":
			CurrentCar = PlayerCars[6];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity [6]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling [6]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking [6]);
			break;
		}
		
		// Sets a minimum speed and adds 0.18 to velo, so the car is already moving at GO.
		CurrentCar.MinSpeed = 0.15f;
		
		CurrentCar.distanceCovered = 0;

		elapsedTime = 0;
		
		CurrentCar.velo= CurrentCar.velo+0.18F;
		
		// Overtakes are checked every 0.7 seconds rather than every frame. An AI car must stay
		// inside the counting window for at least one check to be counted.
		InvokeRepeating("OverTakes", 0, 0.7f);
		
		healthPer = 100;
		
		if(Shared.Instance.mode == 3)
		{
			CurrentCar.isTimerActive = true;
			healthPanel.alpha = 0;
			timer.alpha = 1;
			timerLabel.text = "0s";
			InvokeRepeating("runTimer", 0f, 0.1f);
		}
		if(Shared.Instance.mode == 2)
		{
			for (int i = 0; i < AICars2Way.Length; i++)
			{
				AICars2Way[i].gameObject.SetActive(true);
				AICars2Way[i].enabled = true;
			}
			for (int i = 0; i < AICars2WayOp.Length; i++)
			{
				AICars2WayOp[i].gameObject.SetActive(true);
				AICars2WayOp[i].enabled = true;
			}
		}

		isGameStarted = true;

		if (Shared.Instance.isRemoveAdsDone () == 1)
		{

		}
	}
	/// <summary>
	/// Starts the 0.1-second countdown only while time remains. Both StartRace (when
	/// should_runtimer is set) and Begin (in mode 3) can start runTimer.
	/// </summary>
	public void runTimerForChlangeMode()
	{
		if (timerCount > 0)
		{
			InvokeRepeating ("runTimer", 0, 0.1f);
		}
	}
	/// <summary>
	/// Each call takes 0.1 from timerCount and shows one decimal. For example, 60 becomes 59.9 and
	/// shows "59.9s". After about 600 calls the count drops below 0. The car is then marked
	/// destroyed, which leads to game over in UpdateGUI, except in challenge mode.
	/// </summary>
	public void runTimer()
	{
		timerCount -= 0.1f;
		timerLabel.text = timerCount.ToString ("0.0")+"s";
		if (timerCount < 0)
		{
				if(Shared.Instance.isChallengeMode == false)
				{
					CurrentCar.isDestroyed = true;
				}
		}
	}
	/// <summary>
	/// In mode 2 the oncoming cars work as two pairs, entries 0 and 1 and entries 2 and 3. When the
	/// active car of a pair falls behind the player in z, it is switched off and its partner is
	/// switched on. This needs at least four AICars2WayOp entries.
	/// </summary>
	private void updateEnemyCar()
	{
		if (Shared.Instance.mode == 2)
		{
			if(AICars2WayOp[0].transform.position.z < CurrentCar.transform.position.z && AICars2WayOp[0].gameObject.activeSelf)
			{
				AICars2WayOp[0].enabled = false;
				AICars2WayOp[0].gameObject.SetActive(false);
				AICars2WayOp[1].enabled = true;
				AICars2WayOp[1].gameObject.SetActive(true);
				Debug.Log("Car 1 active");
			}
			else if(AICars2WayOp[1].transform.position.z < CurrentCar.transform.position.z && AICars2WayOp[1].gameObject.activeSelf)
			{
				AICars2WayOp[1].enabled = false;
				AICars2WayOp[1].gameObject.SetActive(false);
				AICars2WayOp[0].enabled = true;
				AICars2WayOp[0].gameObject.SetActive(true);
				Debug.Log("Car 2 active");
			}
			if(AICars2WayOp[2].transform.position.z < CurrentCar.transform.position.z && AICars2WayOp[2].gameObject.activeSelf)
			{
				AICars2WayOp[2].enabled = false;
				AICars2WayOp[2].gameObject.SetActive(false);
				AICars2WayOp[3].enabled = true;
				AICars2WayOp[3].gameObject.SetActive(true);
				Debug.Log("Car 3 active");
			}
			else if(AICars2WayOp[3].transform.position.z < CurrentCar.transform.position.z && AICars2WayOp[3].gameObject.activeSelf)
			{
				AICars2WayOp[3].enabled = false;
				AICars2WayOp[3].gameObject.SetActive(false);
				AICars2WayOp[2].enabled = true;
				AICars2WayOp[2].gameObject.SetActive(true);
				Debug.Log("Car 4 active");
			}
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the 3.5-second countdown is shorter at difficulty 2 or
	/// 3. Collision is set back to 0 only after GO.
	/// </summary>
	IEnumerator StartRace()
	{
		TweenPanelAlpha.Begin (count3.gameObject, 0f, 1f);
		
		yield return new WaitForSeconds(1);
		
		TweenPanelAlpha.Begin (count3.gameObject, 0.5f, 0f);
		TweenPanelAlpha.Begin (count2.gameObject, 0f, 1f);
		
		yield return new WaitForSeconds(1);
		
		TweenPanelAlpha.Begin (count2.gameObject, 0.5f, 0f);
		TweenPanelAlpha.Begin (count1.gameObject, 0f, 1f);
		
		yield return new WaitForSeconds(1);
		
		TweenPanelAlpha.Begin (count1.gameObject, 0.5f, 0f);
		TweenPanelAlpha.Begin (go.gameObject, 0f, 1f);
		
		yield return new WaitForSeconds(0.5f);
		
		TweenPanelAlpha.Begin (go.gameObject, 0.5f, 0f);
		isGameStarted = true;
		if(should_runtimer)
		{
			runTimerForChlangeMode();
		}
		PlayerPrefs.SetInt ("Collision", 0);

		Begin ();
	}
	
	/// <summary>
	/// An overtake counts when the player is in lane n, an AI car is in lane n+1, the AI is 1 to
	/// 1.8 units to the player's right in x, and it is 0 to 5 units behind in z, once for each pass.
	/// Lane 4 has no lane to its right, so it never counts.
	/// </summary>
	public void OverTakes()
	{		
		// Cars that are level with or ahead of the player again are removed from the set, so
		// passing the same car a second time counts again.
		overtaken.RemoveWhere(t => t.position.z >= CurrentCar.transform.position.z);
		
		// The x position is mapped to lanes 1 to 4 using fixed bands. Positions in the gaps
		// between bands, or outside them, give lane 0, and no overtake is counted for lane 0. For
		// example, x = -1.0 is in lane 2.
		playerLane  = CurrentCar.transform.position.x > -3.7723 && CurrentCar.transform.position.x <  -2.2696 ? 1 :
				CurrentCar.transform.position.x >  -2.0485 && CurrentCar.transform.position.x < -0.165 ?  2 :
				CurrentCar.transform.position.x >  0.165 && CurrentCar.transform.position.x < 2.0485 ?  3 :
				CurrentCar.transform.position.x > 2.2696 && CurrentCar.transform.position.x < 3.7723 ? 4 : 0;
		
		// In modes 1, 3 and 4 only the one-way AICars are checked. Mode 2 checks both two-way
		// arrays. A car is counted if it is in the next lane up, 1 to 1.8 units to the right, and
		// 0 to 5 units behind.
		if(Shared.Instance.mode == 1 || Shared.Instance.mode == 3 || Shared.Instance.mode == 4)
		{
			for(int i = 0; i<AICars.Length; i++)
			{
				
				if(playerLane == 1 && AICars[i].lane ==2)
				{
					if(CurrentCar.transform.position.x - AICars[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars[i].transform.position.x < -1)
						{
							
							if(AICars[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								// Worked case: the player is at x = -1.0 in lane 2, and an AI car
								// in lane 3 is at x = 0.4. The x difference is -1.4, which lies
								// inside (-1.8, -1). If the AI car is 3 units behind, the z
								// difference is -3, which lies inside (-5, 0). overtaken.Add then
								// returns true and the car is counted. On later checks Add returns
								// false until the car is removed from the set.
								if(AICars[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars[i].transform))
								{
									
									overTakeCount++;
									// Starts a 2.5-second cycle that shows the overtake label and
									// then hides it again. The label text is updated right after.
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 2 && AICars[i].lane ==3)
				{
					if(CurrentCar.transform.position.x - AICars[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars[i].transform.position.x < -1)
						{
							
							if(AICars[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 3 && AICars[i].lane ==4)
				{
					if(CurrentCar.transform.position.x - AICars[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars[i].transform.position.x < -1)
						{
							
							if(AICars[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
			}
		}
		else if (Shared.Instance.mode == 2) {
			for (int i = 0; i < AICars2Way.Length; i++)
			{
				
				if(playerLane == 1 && AICars2Way[i].lane ==2)
				{
					if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x < -1)
						{
							
							if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2Way[i].transform))
								{
									
									overTakeCount++;
									
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 2 && AICars2Way[i].lane ==3)
				{
					if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x < -1)
						{
							
							if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2Way[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 3 && AICars2Way[i].lane ==4)
				{
					if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2Way[i].transform.position.x < -1)
						{
							
							if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2Way[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				
			}
			for (int i = 0; i < AICars2WayOp.Length; i++)
			{
				
				if(playerLane == 1 && AICars2WayOp[i].lane ==2)
				{
					if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x < -1)
						{
							
							if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2WayOp[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 2 && AICars2WayOp[i].lane ==3)
				{
					if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x < -1)
						{
							
							if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2WayOp[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
				
				if(playerLane == 3 && AICars2WayOp[i].lane ==4)
				{
					if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x > -1.8)
					{
						if(CurrentCar.transform.position.x - AICars2WayOp[i].transform.position.x < -1)
						{
							
							if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z < 0)
							{
								if(AICars2WayOp[i].transform.position.z - CurrentCar.transform.position.z > -5 && overtaken.Add(AICars2WayOp[i].transform))
								{
									
									overTakeCount++;
									InvokeRepeating ("showLabel2", 0, 2.5f);

									isActive = true;
									overtakeLabel.text = overTakeCount.ToString ();
								}
							}
						}
					}
				}
			}
		}
		
	}
	/// <summary>
	/// The first call plays the label tween forward and clears isActive. The next call, 2.5 seconds
	/// later, plays it backward, sets isActive again and stops the repeat. Each overtake therefore
	/// shows the label for about one cycle.
	/// </summary>
	private void showLabel2()
	{
		labelTween2.Play(isActive);
		if(isActive)
		{
			isActive = false;
			
		}
		else
		{
			isActive = true;
			CancelInvoke("showLabel2");
			
		}

	}
	/// <summary>
	/// Plays the top-speed label tween forward while isFast is true. Once the car drops below top
	/// speed, it plays the tween backward and stops repeating.
	/// </summary>
	private void showLabel()
	{
		if(isFast)
		{}
		else
		{
			CancelInvoke("showLabel");
		}
		labelTween.Play(isFast);
	}
	
	void LateUpdate ()
	{
		if(isGameStarted)
		{	
		UpdateGUI();
		updateEnemyCar();
			
		// A top-speed stretch starts when velo reaches MaxSpeed and ends when it drops below it.
		// At the end, the stretch is added to elapsedTime. For example, reaching top speed at t =
		// 10 and leaving it at t = 14.5 adds 4.5 seconds.
		if(CurrentCar.velo >= CurrentCar.MaxSpeed && isFast ==false)
		{
			isFast= true;
			timeStart = Time.time;
		}
        else if(CurrentCar.velo < CurrentCar.MaxSpeed && isFast ==true)
		{
				isFast = false;
				timeEnd = Time.time;
				
				elapsedTime = elapsedTime + (timeEnd-timeStart);
				Debug.Log ("Invoked");
		}
			if(isFast)
			{
				// While at top speed, the label shows the length of the current stretch. It
				// restarts from zero on each new stretch.
				InvokeRepeating ("showLabel", 0, 2.5f);
				
				timeEnd = Time.time;
				topSpeedLabel.text = (timeEnd-timeStart).ToString("00.0")+"s";
			}	
		
		}
	}

	
	/// <summary>
	/// Called every frame from LateUpdate after the countdown. It refreshes the HUD, and on the
	/// first frame where the car is destroyed it works out and saves the rewards. isGameEnd makes
	/// sure that part runs only once.
	/// </summary>
	public void UpdateGUI ()
	{
		if(CurrentCar.isDestroyed == false)
		{
			// velo * 209 is the speed shown on screen. Distance and score stop updating at shown
			// speeds of 31 or less.
			if((int)(CurrentCar.velo*209) >31)
			{
				// distanceCovered is cut to a whole number before the division. For example,
				// 1234.7 becomes 1234, then 12.34, plus 0.01 gives 12.35. The "N" format shows two
				// decimals. The score uses the same whole number divided by 10, giving 123.
				distance.text = ((int)CurrentCar.distanceCovered/100f+0.01).ToString("N");

				distanceCoverd = (int)CurrentCar.distanceCovered/100f+0.01;

				score.text = ((int)CurrentCar.distanceCovered/10).ToString();
			}
		}
		
		speed.text = ((int)(CurrentCar.velo*209)).ToString();
		
		
		if(healthPer > CurrentCar.health)
		{
			healthPer--;
			
			health.text = healthPer.ToString();
		}
		
		if(CurrentCar.isDestroyed && !isGameEnd)
		{
			isGameEnd = true;
			
			healthPer = 0;
			
			health.text = healthPer.ToString();

			if (Shared.Instance.isChallengeMode == false)
			{
				GameOverScreen.alpha = 1;
				Ctrls [0].SetActive (false);
				Ctrls [1].SetActive (false);

				// Ads are skipped when this stored key holds the value checked here. Otherwise the
				// first three game overs show an interstitial ad and the fourth shows a Unity ad,
				// and then the static counter starts again from 0.
				if (PlayerPrefs.GetInt ("Re112233") != 6676) 
				{
					counter++;
					if (counter < 4) 
					{
						AdsController.instance.ShowInterstitial ();
					} 
					else 
					{
						UnityAdsHelper.ShowAd ();
						counter = 0;
					}
				}
			}
			
			if(Shared.Instance.mode == 2)
			{
				for (int i = 0; i < AICars.Length; i++)
				{
					AICars[i].gameObject.SetActive(false);
					AICars[i].enabled = false;
				}
				for (int i = 0; i < AICars2Way.Length; i++)
				{
					AICars2Way[i].gameObject.SetActive(false);
					AICars2Way[i].enabled = false;
				}
				for (int i = 0; i < AICars2WayOp.Length; i++)
				{
					AICars2WayOp[i].gameObject.SetActive(false);
					AICars2WayOp[i].enabled = false;
				}
			}

			if(Shared.Instance.isRemoveAdsDone() == 0)
			{
			}

			
			pause.enabled = false;
			cameraButton.enabled = false;
			
			// The rewards are worked out from the label texts. For example, a distance of "12.30"
			// gives 123, 5 overtakes give 100, and 4.5 seconds at top speed give 45. The total is
			// 268, or 536 when the multiplier is on.
			GameOverDistance.text = distance.text + " KM";
			
			float distanceMoney = float.Parse (distance.text) * 10f;

			GameOverDistanceMoney.text = distanceMoney.ToString ("f0");

			totalSpeed.text = elapsedTime.ToString ("00.0")+" S";
			
			overtake.text = overTakeCount.ToString ();
			
			overtakeMoney.text = (overTakeCount*20).ToString ();
			
			float elapsedFloat;
			if (float.TryParse (elapsedTime.ToString("00.0"), out elapsedFloat)) 
			{
				totalSpeedMoney.text = (elapsedFloat * 10f).ToString ();
			}
			
			float totalResult = 0;
			
			// The three TryParse calls only check that every label holds a number. Their out value
			// is overwritten, and the total is then rebuilt from scratch by the Parse calls. If
			// any label fails to parse, no currency is added.
			if (float.TryParse (GameOverDistanceMoney.text,out totalResult) && 
			    float.TryParse (overtakeMoney.text,out totalResult) && 
			    float.TryParse (totalSpeedMoney.text,out totalResult))
			{
				totalResult = float.Parse(GameOverDistanceMoney.text);
				
				totalResult = totalResult+float.Parse(overtakeMoney.text);
				
				totalResult = totalResult+float.Parse(totalSpeedMoney.text);
				
				if(Shared.Instance.isMultiplier())
				{
					totalResult = totalResult*2;
					
					totalMoney.text = totalResult.ToString ();
					
					Shared.Instance.currency = Shared.Instance.currency + totalResult;
					
					Debug.Log("Before save currency multiply: "+Shared.Instance.currency);
					
					Shared.Instance.SaveScore();
					
					Debug.Log("after save currency: "+Shared.Instance.currency);
				}
				else
				{
					totalMoney.text = totalResult.ToString ();
					Shared.Instance.currency = Shared.Instance.currency + totalResult;
					
					Debug.Log("brfore save currency: "+Shared.Instance.currency);
					
					Shared.Instance.SaveScore();
					
					Debug.Log("after save currency: "+Shared.Instance.currency);
				}
			}

			// The high score is the money total cut to a whole number. A total equal to the stored
			// high score still overwrites it.
			int totalScore = System.Convert.ToInt32(float.Parse (totalMoney.text));
			
			SavedHighscore = PlayerPrefs.GetInt ("Highscore");
			
			if(totalScore >= SavedHighscore)
			{
				PlayerPrefs.SetInt("Highscore", totalScore);
				
				totalHighscore.text = totalScore.ToString ();
			}
			else
			{
				totalHighscore.text = SavedHighscore.ToString();
			}

			// The leaderboard ids are read from PlayerPrefs. Modes 1 and 4 both report to the
			// first board. Scores are only sent when the local user is signed in.
			string LB1 = PlayerPrefs.GetString ("AndroidLeaderboard1");
			string LB2 = PlayerPrefs.GetString ("AndroidLeaderboard2");
			string LB3 = PlayerPrefs.GetString ("AndroidLeaderboard3");

			if (Social.localUser.authenticated) {
				if (Shared.Instance.mode == 1) {
					Social.ReportScore (totalScore, LB1, (bool success) => {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				}
				if (Shared.Instance.mode == 2) {
					Social.ReportScore (totalScore, LB2, (bool success) => {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				}
				if (Shared.Instance.mode == 3) {
					Social.ReportScore (totalScore, LB3, (bool success) => {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				}
				if (Shared.Instance.mode == 4) {
					Social.ReportScore (totalScore, LB1, (bool success) => {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				}
			}
		}
	}
	
	/// <summary>
	/// Moves to the next camera and wraps around. For example, with three cameras, index 2 goes to
	/// 0. Only the chosen camera stays active. isCarCam is true for camera 0 and false for camera
	/// 1, and any other camera leaves it unchanged.
	/// </summary>
	public void OnChangeCameraClick ()
	{
		int tempActiveCamera = (CurrentActiveCamera + 1) >= Cameras.Length ? 0 : (CurrentActiveCamera + 1);
		for (int i =0; i < Cameras.Length; i ++)
		{
			Cameras[i].SetActive(i== tempActiveCamera);
		}
		
		CurrentActiveCamera = tempActiveCamera;
		
		if(Cameras[0].activeSelf)
		{
			Shared.Instance.isCarCam = true;
		}
		else if(Cameras[1].activeSelf)
		{
			Shared.Instance.isCarCam = false;
		}
	}
	
	
	public void OnPauseClick ()
	{
		// Pausing sets time scale to 0; resuming gives back the difficulty scale from Awake (1 in
		// challenge mode, which PlayPressed runs at 1).
		Time.timeScale = 0;
		// The sound and music icons are resized to match the current state, with scale 0 hiding an
		// icon.
		PauseScreen.alpha = 1;
		
		if (soundstate == ToggleButtonStates.Closed)
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
			
		} else 
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
		}
		
		if (musicstate == ToggleButtonStates.Closed) 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
		} else 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);
		}
	}
	
	public void OnPauseScreenRaceClick ()
	{
	
	                              
			// A control change made while paused only takes effect through a scene reload. Time is
			// set back to 1 so the reload is not frozen at time scale 0.
			if(isControlSelected == true)
			{
				Application.LoadLevelAsync(Application.loadedLevelName);
				isControlSelected = false;
				
				Time.timeScale = 1;
				SetSelectedControl();
			}
			else
			{
				PauseScreen.alpha = 0f;
				Time.timeScale = Shared.Instance.isChallengeMode ? 1 : Difficulty == 2 ? 1.3f : Difficulty == 3 ? 1.4f : 1;
			}
	}
	
	public void OnGameOverScreenRaceClick ()
	{
		// Turns sound back on and loads scene index 1.
		GameOverScreen.alpha = 0f;
		AudioListener.volume = 1f;
		Application.LoadLevelAsync(1);
	}
	
	
	/// <summary>
	/// Finds the nearest AI car ahead in the player's lane. That car changes lane if it is less
	/// than 20 ahead.
	/// </summary>
	public void OnHornPress()
	{
		// The search starts from a distance of one million, so the first car ahead in the lane
		// always replaces it. For example, cars 8 and 15 units ahead in the player's lane leave
		// the 8-unit car chosen. That car is closer than 20, so it is told to change lane.
		hornAudio.pitch = 1f;
		
		hornAudio.Play();
		
		TransformCarControllerAI    tempAICar = null;
		
		float difference = 1000000.0f;
		
		int tempLane =  CurrentCar.transform.position.x > -3.7723 && CurrentCar.transform.position.x <  -2.2696 ? 1 :
			CurrentCar.transform.position.x >  -2.0485 && CurrentCar.transform.position.x < -0.165 ?  2 :
				CurrentCar.transform.position.x >  0.165 && CurrentCar.transform.position.x < 2.0485 ?  3 :
				CurrentCar.transform.position.x > 2.2696 && CurrentCar.transform.position.x < 3.7723 ? 4 : 0;
		
		// Modes 1, 2 and 4 search the one-way AICars. Mode 3 searches AICars2Way.
		if (Shared.Instance.mode == 1 || Shared.Instance.mode == 2 || Shared.Instance.mode == 4) 
		{
			for(int i = 0; i< AICars.Length; i++)
			{
				if(AICars[i].lane == tempLane && AICars[i].transform.position.z > CurrentCar.transform.position.z)
				{
					if(AICars[i].transform.position.z - CurrentCar.transform.position.z < difference)
					{
						difference = AICars[i].transform.position.z - CurrentCar.transform.position.z;
						
						tempAICar = AICars[i];
					}
				}
			}
		}
		
		if(Shared.Instance.mode == 3)
		{
			for(int i = 0; i<AICars2Way.Length; i++)
			{
				if(AICars2Way[i].lane == tempLane && AICars2Way[i].transform.position.z > CurrentCar.transform.position.z)
				{
					if(AICars2Way[i].transform.position.z - CurrentCar.transform.position.z < difference)
					{
						difference = AICars2Way[i].transform.position.z - CurrentCar.transform.position.z;
						tempAICar = AICars2Way[i];
					}
				}
			}
		}
		
		if(tempAICar != null && difference <20)
		{
			tempAICar.DecideLaneChanging();
		}
	}

	/// <summary>
	/// Opens a confirmation popup and turns off the pause and camera buttons, which PopupNoClick
	/// turns back on. The sound and music choices are saved first so the next scene picks them up.
	/// </summary>
	public void OnPauseScreenQuitClick ()
	{

		popup.alpha = 1;

		PauseScreen.alpha = 0;
		pause.enabled = false;
		cameraButton.enabled = false;
		
		PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
		PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
	}
	
	public void OnGameOverScreenQuitClick ()
	{
		
   // Listener volume is set back to 1 only when sound is on, so a muted choice stays muted in the
   // next scene.
   if (soundstate == ToggleButtonStates.Open)
		{
			AudioListener.volume = 1f;
		}

		Application.LoadLevelAsync(0);
	}
	
	public void PopupYesClick()
	{
		if (soundstate == ToggleButtonStates.Open)
		{
			AudioListener.volume = 1f;
		}
		
		Application.LoadLevelAsync(0);
	}
	
	public void PopupNoClick()
	{
		popup.alpha = 0;
		PauseScreen.alpha = 1;

		pause.enabled = true;
		cameraButton.enabled = true;
	}
	
	/// <summary>
	/// A missing key counts as sound on, music on and tilt control. Each toggle icon is shown at
	/// scale 1 or hidden at scale 0 to match.
	/// </summary>
	public void SetPreferences ()
	{
		soundstate = PlayerPrefs.GetString ("Sound", "ON").Equals ("ON") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		
		musicstate = PlayerPrefs.GetString ("Music", "ON").Equals ("ON") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		
		tiltcontrolstate = PlayerPrefs.GetString ("Controller", "isTilt").Equals ("isTilt") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		
		if (soundstate == ToggleButtonStates.Closed)
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
			
		} else 
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
		}
		
		if (musicstate == ToggleButtonStates.Closed) 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
		} else 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);
		}
		
		if (tiltcontrolstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.zero);
		} else 
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.one);
		}
		
	}
	
	public void OnPauseSoundClick ()
	{
		// Sound is muted through the listener volume. This does not affect the music source, which
		// ignores the listener volume.
		if (soundstate == ToggleButtonStates.Open) 
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
			soundstate = ToggleButtonStates.Closed;
			PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
			AudioListener.volume = 0f;
		} else 
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
			soundstate = ToggleButtonStates.Open;
			PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
			AudioListener.volume = 1f;
		}
	}
	
	/// <summary>
	/// Music is muted through the music source's own volume, so sound effects keep playing.
	/// </summary>
	public void OnPauseMusicClick ()
	{
		if (musicstate == ToggleButtonStates.Open) 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
			musicstate = ToggleButtonStates.Closed;
			PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
			audioS.volume = 0;
		} else 
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);
			musicstate = ToggleButtonStates.Open;
			PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
			audioS.volume = 1;
		}
	}

	/// <summary>
	/// Both control buttons flip the icons and swap between "isTilt" and "isAnalog". Any other
	/// value is left as it is. The choice is saved, and isControlSelected makes resume reload the
	/// scene to apply it.
	/// </summary>
	public void OnPauseControl01Click()
	{
		Debug.Log("OPC1C");
		if(tiltcontrolstate == ToggleButtonStates.Closed)
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.zero);
			tiltcontrolstate = ToggleButtonStates.Open;
		} 
		else 
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;
		}
		
		switch(selectedCtrl)
		{
			case "isTilt":
				selectedCtrl = "isAnalog";
				
				break;
			
			case "isAnalog":
				selectedCtrl = "isTilt";
				
				break;
		}
		PlayerPrefs.SetString ("Controller", selectedCtrl);
		isControlSelected = true;
	}
	
	public void OnPauseControl02Click ()
	{
		if (tiltcontrolstate == ToggleButtonStates.Open) 
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;
		} 
		else 
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.zero);
			tiltcontrolstate = ToggleButtonStates.Open;
		}
		
		switch(selectedCtrl)
		{
		case "isTilt":
			selectedCtrl = "isAnalog";
			
			break;
			
		case "isAnalog":
			selectedCtrl = "isTilt";
			
			break;
		}
		PlayerPrefs.SetString ("Controller", selectedCtrl);
		isControlSelected = true;
	}
	
	/// <summary>
	/// Steering mode 1 (tilt) shows Ctrls[0] and steering mode 2 (analog) shows Ctrls[1]. Any other
	/// value changes nothing.
	/// </summary>
	private void SetSelectedControl()
	{
		switch(selectedCtrl)
		{
			case "isTilt":
				Shared.Instance.Steeringmode = 1;
				Ctrls[0].SetActive(true);
				Ctrls[1].SetActive(false);
				
				break;
			
			case "isAnalog":
				Shared.Instance.Steeringmode = 2;
				Ctrls[0].SetActive(false);
				Ctrls[1].SetActive(true);
				
				break;
		}
	}
	
	public void OnclickLeftArrow()
	{
		
		h -= 0.1f;
	
		// The left arrow keeps h between -1 and 0. If h was positive, a left press sets it
		// straight to 0. For example, 0.3 minus 0.1 gives 0.2, which clamps to 0.
		h = Mathf.Clamp(h, -1f, 0f);

		StartCoroutine ("reset");
	}

	public void OnclickRightArrow()
	{
		
		h += 0.1f;

		// The right arrow keeps h between 0 and 1. A negative h therefore goes straight to 0.
		h =Mathf.Clamp(h, 0f, 1f);

		StartCoroutine ("reset");
	}

	/// <summary>
	/// Each arrow press starts its own copy of this coroutine. One second after any press, h is set
	/// back to 0, even if a later press changed it.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds (1f);
		h = 0f;

	}
	public void skidding()
	{
	}
}
