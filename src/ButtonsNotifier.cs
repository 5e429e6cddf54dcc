/*
 * Drives the main menu of a car racing game, where almost every public method is a button handler
 * that swaps visible panels, spends or shows the shared currency, or writes a choice to
 * PlayerPrefs for the gameplay scene. Awake copies identifiers from a Store component into
 * PlayerPrefs, restores the settings toggles and sizes the car preview to the screen. Start then
 * loads currency, car and color lock prices, upgrade tiers and level or difficulty locks from
 * Shared.Instance and PlayerPrefs, and reflects them in labels and lock overlays. The car and
 * color arrows, the unlock popup, the upgrade popup and carPowerUps all share currentCar
 * (1-based), currentColor (0-based), carTextures and carsStructure. Starting a race sets
 * Shared.Instance.env and mode and loads scene 1 asynchronously, while dayCheck grants the daily
 * reward from a stored timestamp.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System;

/// <summary>
/// Panels and popups are shown and hidden only by setting UIPanel.alpha (1 shown, 0 hidden, 0.3
/// dimmed), so each navigation handler must hide the panel it leaves and show the one it opens, or
/// both stay visible.
/// </summary>
public class ButtonsNotifier : MonoBehaviour {

	/// <summary>
	/// Played at 0.7 volume on the music source by dayCheck each time a daily cash reward is
	/// granted.
	/// </summary>
	public AudioClip CashSound;


	/// <summary>
	/// Replaced in Awake by the scene object found by name, whatever the inspector held.
	/// </summary>
	public GameObject Loadsetup;

	/// <summary>
	/// Read once in Awake, only to copy its leaderboard, ad and store URL strings into PlayerPrefs.
	/// </summary>
	private Store storein;

	/// Panels Element
	public UIPanel MainMenu,Settings,CarSelection,LevelSelection,BuyCashSelection,ratePopup,GameMode,RewardsScreen,DifficultySelection,restoredpopup;

	/// <summary>
	/// Launch counter loaded from the "gameLaunch" key in Start, and used only there to decide
	/// whether the rate popup opens.
	/// </summary>
	private int rateCount;

	/// <summary>
	/// While true, Update calls dayCheck every frame so the countdown label stays current and a
	/// reward falls due the moment its day has passed.
	/// </summary>
	public bool RewardOpen=false;


	/// Transition time for more buttons
	public float MoreButtonsTransitionTime = 0.2f;
	
	/// Sprites and Transforms
	public UIPanel Background;
	/// <summary>
	/// The four buttons that fan out from MoreButtons when OnMoreButtonsClick opens it and collapse
	/// back onto it when it closes.
	/// </summary>
	public UI2DSprite Facebook,Rating,NoAds,Restore;

	/// <summary>
	/// SaveMoreButtonsPositions fills the first four. OnMoreButtonsClick reads only the y of
	/// RatingsPosition, NoAdsPosition and RestorePosition, and places Facebook relative to
	/// RatingsPosition.
	/// </summary>
	public Vector3 FacbookPosition, RatingsPosition, NoAdsPosition, RestorePosition,FacebookPosition,ratings2;
	/// <summary>
	/// Closed and Open serve both for the fan-out menu and as off and on for the sound, music,
	/// replay and tilt-control toggles.
	/// </summary>
	private enum ToggleButtonStates { Closed, Open };
	

	/// Button states
	private ToggleButtonStates morebuttonstate, soundstate, musicstate, tiltcontrolstate,replaystate;
	
	
	/// Toggle sprites
	public UI2DSprite sound, replay, music, control01, control02;
	
	/// <summary>
	/// Highlight sprites for reward days 1 to 5. dayCheck turns entry PrizeDay - 1 white, and any
	/// PrizeDay of 5 or more uses the last entry.
	/// </summary>
	public UI2DSprite [] DayRewards;
	
	public UI2DSprite MoreButtons,selectedCar;
	/// <summary>
	/// Every sprite in the Resources folder of the current car ("0" + currentCar, such as "03"),
	/// indexed by currentColor to pick the paint variant shown in the preview.
	/// </summary>
	public Sprite [] carTextures;
	/// <summary>
	/// currentColor indexes both carTextures and Shared.Instance.carColor. powerUpSelected is 1 for
	/// speed, 2 for handling and 3 for braking, is set by the upgrade buttons and is reset to 0
	/// after a confirmed purchase.
	/// </summary>
	public int currentColor, powerUpSelected;
	/// <summary>
	/// 1-based car number; every per-car array is read at currentCar - 1, and the car arrows wrap
	/// it between 1 and cars.Length.
	/// </summary>
	public int currentCar;
	/// <summary>
	/// One preview sprite per car, filled with seven entries in Start. Its Length is the upper
	/// bound used when the car arrows wrap.
	/// </summary>
	public Sprite [] cars;
	
	public UIPanel loadingPanel;
	/// <summary>
	/// All five labels show the same currency value on different panels, so every change to
	/// Shared.Instance.currency below rewrites all five.
	/// </summary>
	public UILabel cashAmount, cashAmtLevel, cashAmtShop, cashAmtMode, cashAmtDifficulty;
	public UILabel RewardTimeLeft;
	
	public UIPanel carLock;
	public UIButton nextBt;
	public UILabel carLockLabel;
	/// <summary>
	/// speedBar, handlingBar and brakingBar are each read at indexes 0, 1 and 2 by carPowerUps, so
	/// each needs at least three sprites.
	/// </summary>
	public UISprite [] speedBar;
	public UISprite [] handlingBar;
	public UISprite [] brakingBar;
	public UILabel powerUpLabel1, powerUpLabel2, powerUpLabel3;
	public UIButton powerUp1Bt, powerUp2Bt, powerUp3Bt;

	public UIPanel popupInapp;
	public UIButton inAppYes, inAppNo;
	private int purchaseType;
	
	public UI2DSprite unlockAll;
	public UIButton adsButton,unlockBt,multiplierBt;

	/// <Levels>
	public UI2DSprite level2Locked,level3Locked,DifficultyHardLocked,DifficultyInsaneLocked;
	/// </Levels>

	/// challenge mode
	public UIPanel challngePopUp;
	public UIButton challngeNext, challngeBack;



	/// sound
	public AudioSource [] audio;
	/// <summary>
	/// First AudioSource found on this object in Awake. It plays the music and the daily reward
	/// sound.
	/// </summary>
	private AudioSource audioS;

	public UI2DSprite bg;
	public UIPanel popupLevel, popupDifficulty;
	/// <summary>
	/// Set to 2 or 3 by the level buttons before popupLevel opens, so onLevelPopupYes knows which
	/// level to charge for and unlock.
	/// </summary>
	private int levelNum;
	/// <summary>
	/// Set to 2 (hard) or 3 (insane) before popupDifficulty opens, and read by
	/// onDifficultyPopupYes.
	/// </summary>
	private int DifficultyNum;
	/// <summary>
	/// Set when a locked level sends the player to the cash shop, so OnBuyCashBackClick returns to
	/// level selection instead of car selection.
	/// </summary>
	private bool isFromLevelSelection;
	/// <summary>
	/// popup confirms unlocking the current car or color, and popup2 confirms buying the next
	/// upgrade tier.
	/// </summary>
	public UIPanel popup, popup2;

	public string leaderboardName="Numeric Leaderboard";

	/// Cars

	public List<Dictionary<string,List<string>>> carsStructure = new List<Dictionary<string,List<string>>>();
	public List<string> powerUps = new List<string>();
	public Dictionary<string,List<string>> dic =new Dictionary<string, List<string>>();

	/// IAB PURCHASES
	
	/// <summary>
	/// opens more games link usually link to social networks
	/// </summary> 
	public void onMoreGamesClick()
	{
	}
	
	/// <summary>
	/// 25000  coins inapp purchase yes button 
	/// </summary>
	public void on25000Click()
	{
		// Each purchase handler only passes the request to Purchaser.Instance and then makes
		// popupInapp visible. Granting coins or unlocks is left to Purchaser.Instance, and
		// onPurchaseClose hides the popup again.
		Purchaser.Instance.Get25000Coins();
		popupInapp.alpha=1.0f;
	}
	/// <summary>
	/// 60000 purchase coins inapp yes button
	/// </summary>
	public void on60000Click()
	{
		Purchaser.Instance.Get60000Coins();
		popupInapp.alpha=1.0f;
	}

	///<summary>
	/// on 120000 coins purchase yes button 
	/// </summary>
	public void on120000Click()
	{
		Purchaser.Instance.Get120000Coins();
		popupInapp.alpha=1.0f;
	}
	public void on250000Click()
	{
		Purchaser.Instance.Get250000Coins();
		popupInapp.alpha=1.0f;
	}
	public void on400000Click()
	{
		Purchaser.Instance.Get400000Coins();
		popupInapp.alpha=1.0f;
	}
	
	/// <summary>
	/// on unlock all cars purchase  yes button
	/// </summary>
	public void onUnlockAllClick()
	{
		// Unlocking all cars is also delegated to Purchaser.Instance; the lock overlays here are
		// not refreshed by this call.
		Purchaser.Instance.Unlock();
		popupInapp.alpha=1.0f;
	}
	/// <summary>
	/// unlock remove ad purchase yes button
	/// </summary>
	public void onAdsPurchase()
	{
		// Start disables adsButton once Shared.Instance reports the ad removal as done.
		Purchaser.Instance.RemoveAds();
		popupInapp.alpha=1.0f;
	}

	/// <summary>
	/// close button in purchase popup
	/// </summary>
	public void onPurchaseClose()
	{
		// Hides the popup that each purchase handler above made visible.
		popupInapp.alpha=0.0f;
	}
	
	/// <summary>
	/// traffic multiplier purchase yes button
	/// </summary>
	public void onMultiplierPurchase()
	{
		// Delegates the multiplier purchase and shows the purchase popup, as the coin packs do.
		Purchaser.Instance.Multiply();
		popupInapp.alpha=1.0f;
	}
	
	/// <summary>
	/// restore purchase button in more pannel
	/// </summary>
	public void onRestore()
	{
		// Restoring purchases is delegated entirely; no popup is shown from this method.
		Purchaser.Instance.RestorePurchases();
	}
	
	/// IAP END
	

	/// daily rewards
	/// <summary>
	/// opens daily reward panel on daily button click.
	/// </summary>
	public void OpenDailyRewards(){
		// RewardOpen is set before dayCheck, so Update keeps calling dayCheck every frame from now
		// on. The direct call fills the countdown label at once instead of waiting for the next
		// frame.
		RewardsScreen.alpha=1;
		RewardOpen=true;
		dayCheck();
	}
	/// <summary>
	/// closes daily reward button on close reward pannel button
	/// </summary>
	public void CloseDailyRewards(){
		// Clearing the flag stops the per-frame dayCheck calls in Update.
		RewardOpen=false;
		RewardsScreen.alpha=0;
	}

	/// <summary>
	/// Runs before Start, and Start depends on it: audioS must exist before dayCheck can play the
	/// reward sound, and the toggle states must be read before the audio block below.
	/// </summary>
	void Awake(){
		// Seeds this key with 99 the first time the game runs. OnRaceClick compares it against one
		// fixed value to decide whether to show an interstitial, so by default the ad is shown.
		if(PlayerPrefs.HasKey("Re112233")){

		}else
		{
			PlayerPrefs.SetInt("Re112233",99);
		}
		// Needs a scene object named "DoNotEdit" that carries a Store component. If
		// GameObject.Find returns null, the GetComponent call on the next line throws and the rest
		// of Awake does not run.
		Loadsetup = GameObject.Find("DoNotEdit");
		
		storein = Loadsetup.GetComponent<Store>();
		// Makes sure the restore confirmation popup starts hidden even if the scene was saved with
		// it showing.
		if(restoredpopup.alpha==1f)
		{
			restoredpopup.alpha = 0f;
		}
		print(PlayerPrefs.GetFloat("dollar"));
		// Copies the per-platform identifiers and store URLs into PlayerPrefs so other code, such
		// as rateYes, can read them by key. Save writes them to storage at once rather than at
		// quit.
		PlayerPrefs.SetString("IOSLeaderboard1",storein.IOSLeaderboard1);
		PlayerPrefs.SetString("IOSLeaderboard2",storein.IOSLeaderboard2);
		PlayerPrefs.SetString("IOSLeaderboard3",storein.IOSLeaderboard3);
		PlayerPrefs.SetString("AndroidLeaderboard1",storein.AndroidLeaderboard1);
		PlayerPrefs.SetString("AndroidLeaderboard2",storein.AndroidLeaderboard2);
		PlayerPrefs.SetString("AndroidLeaderboard3",storein.AndroidLeaderboard3);
		PlayerPrefs.SetString("GoogleAdsIOS",storein.GoogleAdsIOS);
		PlayerPrefs.SetString("GoogleAdsAndroid",storein.GoogleAdsAndroid);
		PlayerPrefs.SetString("IOSURL",storein.IOSURL);
		PlayerPrefs.SetString("AndroidURL",storein.AndroidURL);
		PlayerPrefs.Save();

		if(!PlayerPrefs.HasKey("ReplayState"))
		{
			PlayerPrefs.SetInt("ReplayState", 1);
		}



	    // Devices over 6.5 inches diagonally get the tablet anchor offsets for the car preview.
	    // Example: 1080x1920 pixels at 440 dpi gives 2.45 by 4.36 inches, a 5.0 inch diagonal, so
	    // the phone offsets apply. If Screen.dpi reports 0, the divisions give infinity and the
	    // tablet branch is taken.
	    if (DeviceDiagonalSizeInInches() > 6.5f)
	    {
     	Debug.Log("tablet ");
        selectedCar.leftAnchor.absolute=-101; 
        selectedCar.rightAnchor.absolute=198;
		selectedCar.bottomAnchor.absolute=-301 ; 
        selectedCar.topAnchor.absolute=207 ; 
     	} else {
     	selectedCar.leftAnchor.absolute=-113; 
        selectedCar.rightAnchor.absolute=216;
		selectedCar.bottomAnchor.absolute=-310 ; 
        selectedCar.topAnchor.absolute=255 ;
     	}


		
		// set the more button state to closed
		morebuttonstate = ToggleButtonStates.Closed;


		// get the toggle button settings from the player preferences

		SetPreferences();
		
		// Needs at least one AudioSource on this GameObject, because index 0 is read directly.
		// ignoreListenerVolume keeps the music level apart from AudioListener.volume, so the sound
		// toggle, which mutes the listener, does not silence the music.
		audio = GetComponents<AudioSource>();
		audioS = audio[0];
		audioS.Play();
		audioS.ignoreListenerVolume = true;

		// Music off mutes only this source, while sound off mutes the global listener, which this
		// source ignores. The two settings therefore act independently.
		if(musicstate == ToggleButtonStates.Closed)
			audioS.volume = 0f;
		if(soundstate == ToggleButtonStates.Closed)
			AudioListener.volume = 0f;
		if(replaystate == ToggleButtonStates.Closed)
			PlayerPrefs.SetInt("ReplayState",0);

		// The authentication callback only logs its result; nothing in this class waits for it
		// before showing the leaderboard.
		Social.localUser.Authenticate((bool success) => {
			if(success){
				Debug.Log("You've successfully logged in");
			}
			else
			{
				Debug.Log("Login failed for some reason");
			}
		});

	}

	/// <summary>
	/// Converts the pixel width and height to inches with Screen.dpi and returns the hypotenuse,
	/// the screen diagonal in inches.
	/// </summary>
	public static float DeviceDiagonalSizeInInches ()
	{
	    float screenWidth = Screen.width / Screen.dpi;
	    float screenHeight = Screen.height / Screen.dpi;
	    float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

	    Debug.Log("Getting device inches: " + diagonalInches);

	        return diagonalInches;
	}

	/// <summary>
	/// Start runs after Awake. It fills the currency labels, lock overlays, stat bars and the
	/// preview sprite from saved data before the player can press anything.
	/// </summary>
	void Start () {
		RewardOpen=false;
		// Runs the daily reward check on every launch, even when the rewards panel is closed, so a
		// reward that is due is granted at startup.
		dayCheck();
		
		// LoadScore must run before currency is read for the five labels below.
		Shared.Instance.LoadScore();
		cashAmount.text = Shared.Instance.currency.ToString();
		print("currencey valus is "+Shared.Instance.currency);
		cashAmtLevel.text = Shared.Instance.currency.ToString();
		cashAmtShop.text = Shared.Instance.currency.ToString();
		cashAmtMode.text = Shared.Instance.currency.ToString();
		cashAmtDifficulty.text = Shared.Instance.currency.ToString();
		
		// Fills Shared.Instance.carLocked with one price string per car, where "0" means unlocked.
		// The lock checks below and the car arrows all read it.
		Shared.Instance.LoadData(); //load car locked/unlocked
		
		
		// loading panel
		loadingPanel.alpha = 0.0f;

		// Loads the stored speed, handling and braking values that popup2YesClicked raises and
		// saves again.
		Shared.Instance.LoadCarVelocity();
		Shared.Instance.LoadCarHandling();
		Shared.Instance.LoadCarBraking();

		// SelectedCar is stored zero-padded, as "01" to "07", and defaults to "01". int.Parse
		// turns it into 1 to 7, and "0" + currentCar rebuilds the folder name for Resources.
		currentCar = int.Parse (PlayerPrefs.GetString("SelectedCar", "01"));
		carTextures = Resources.LoadAll<Sprite>("0"+currentCar);

		// Once the ad removal is recorded as done (1), the ad purchase button is disabled.
		if(Shared.Instance.isRemoveAdsDone() == 1){
			adsButton.enabled = false;
		}
		// The color always starts at index 0 here, whatever "SelectedColor" holds, and
		// loadCarColor then loads the color lock prices of the selected car.
		currentColor = 0;
		Shared.Instance.loadCarColor(currentCar.ToString());
		// Set before loadPowerUps runs, so the variable is in effect during that call.
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER","yes");
		// carsStructure must be filled before carPowerUps, which indexes it by currentCar - 1 and
		// the three upgrade keys.
		carsStructure = Shared.Instance.loadPowerUps(carsStructure);
		carPowerUps();
		// carPowerUps runs first so that, for a locked car, the lock branch has the final say on
		// the upgrade buttons. A price above 0 means locked: the overlay shows the car price and
		// Next is disabled; otherwise the current color's price decides.
		if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){
			carLock.alpha = 1f;
			nextBt.enabled = false;
			carLockLabel.text = Shared.Instance.carLocked[currentCar - 1];
			powerUp1Bt.enabled = false;
			powerUp2Bt.enabled = false;
			powerUp3Bt.enabled = false;
		}else {
			if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
			} else {
				carLock.alpha = 0f;
				nextBt.enabled = true;
			}
		}

		// Fills the seven preview slots with the first sprite of each car folder, so the cars
		// array must hold at least seven elements.
		cars[0] = Resources.Load<Sprite>("01/01");
		cars[1] = Resources.Load<Sprite>("02/01");
		cars[2] = Resources.Load<Sprite>("03/01");
		cars[3] = Resources.Load<Sprite>("04/01");
		cars[4] = Resources.Load<Sprite>("05/01");
		cars[5] = Resources.Load<Sprite>("06/01");
		cars[6] = Resources.Load<Sprite>("07/01");
		// The preview shows the paint variant for currentColor, not the cars entry.
		selectedCar.sprite2D = carTextures[currentColor];
		// Launch counter cycles 1, 2 and resets on the second launch, which shows the rate popup.
		rateCount = PlayerPrefs.GetInt("gameLaunch", 0);
		rateCount++;
		if(rateCount >= 2) {
			PlayerPrefs.SetInt("gameLaunch", 0);
			ratePopup.alpha = 1f;
		}
		else{
			PlayerPrefs.SetInt("gameLaunch", rateCount);
		}

		// Each lock flag is the string "yes" or "no", and a missing key counts as "yes" (locked).
		// The purchase popups write "no", which hides the padlock sprite from then on.
		if (PlayerPrefs.GetString("level2", "yes") == "yes")
		{
			level2Locked.alpha = 1f;
		}else{
			level2Locked.alpha = 0f;
		}
		if (PlayerPrefs.GetString("level3", "yes") == "yes")
		{
			level3Locked.alpha = 1f;
		} else {
			level3Locked.alpha = 0f;
		}
		if(PlayerPrefs.GetString("DifficultyHard", "yes") == "yes")
		{
			DifficultyHardLocked.alpha = 1f;
		} else {
			DifficultyHardLocked.alpha = 0f;
		}
		if (PlayerPrefs.GetString("DifficultyInsane", "yes") == "yes")
		{
			DifficultyInsaneLocked.alpha = 1f;
		} else {
			DifficultyInsaneLocked.alpha = 0f;
		}
		

		
	}
	
	/// <summary>
	/// Only logs that an ad finished loading; it has no effect on the menu.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		Debug.Log("Google Ad Loaded");

	}
	
	/// <summary>
	/// Only logs whether authentication succeeded.
	/// </summary>
	private void ProcessAuthentication(bool success) {
		if (success) {
			Debug.Log("Authenticated, checking achievements");                
		}
		else {
			Debug.Log("Failed to authenticate"); 
		}
	}

	void OnEnable(){
		
	}
	void OnDisable(){
	
	}
	/// <summary>
	/// leaderboard button
	/// </summary>
	public void onLeaderBoard()
	{
		// Opens the leaderboard UI of the active Social platform, which Awake tried to
		// authenticate.
		Social.ShowLeaderboardUI();
	}
	
	/// <summary>
	/// watches ad to get free coins from ad
	/// </summary>
	public void showRewardVideo ()
	{
		// Delegates to UnityAdsHelper; no currency changes in this method.
		UnityAdsHelper.ShowAd();
	}
	

	/// <summary>
	/// unity pause method
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
	}
	
	/// <summary>
	/// on rate popup yes button 
	/// </summary>
	public void rateYes()
	{
		// Opens the URL saved under "AndroidURL" in Awake, whatever the platform.
		Application.OpenURL(PlayerPrefs.GetString("AndroidURL"));
	}
	/// <summary>
	/// opens play store
	/// </summary>
	public void OnPlayStoreClicked()
	{
		// Opens a fixed store address in the device browser or store app.
		Application.OpenURL("https://play.google.com");
	}
	
	/// <summary>
	/// no click in rate popup
	/// </summary>
	public void rateNo()
	{
		// Hides the rate popup that Start shows on every second launch.
		ratePopup.alpha = 0f;
	}

	/// <summary>
	/// Redraws the three stat bars and upgrade buttons for currentCar. Each car first sets every
	/// bar segment to 0.1 plus a fixed base; car 1, for example, ends at speed 0.2, braking 0.3 and
	/// handling 0.5. The upgrade tiers in carsStructure then add to the bars and set the price
	/// labels. A currentCar outside 1 to 7 matches no case and leaves the bars unchanged.
	/// </summary>
	public void carPowerUps()
	{
		switch(currentCar){
		case 1 :
			for (int i = 0; i<3; i++){
				// The three branches assign the same value, so each segment restarts from 0.1
				// before the car's base is added. This keeps repeated calls from piling up fill.
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.1f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.2f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.4f;
			}
			break;
		case 2 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.3f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.2f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.4f;
			}
			break;
			
		case 3 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.3f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.4f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.3f;
			}
			break;
			
		case 4 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.4f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.5f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.3f;
			}
			break;
			
		case 5 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.4f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.4f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.5f;
			}
			break;
			
		case 6 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.5f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.5f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.4f;
			}
			break;
			
		case 7 :
			for (int i = 0; i<3; i++){
				if(i == 1){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 0){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}else if(i == 2){
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar[i].fillAmount = speedBar[i].fillAmount + 0.5f;
				brakingBar[i].fillAmount = brakingBar[i].fillAmount + 0.5f;
				handlingBar[i].fillAmount = handlingBar[i].fillAmount + 0.5f;
			}
			break;

		}
		// updating powerUps Status of a car
		if(float.Parse(carsStructure[currentCar - 1]["powerup1"][0]) > 0){ // 1000
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][0];
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][1])>0){ // 2000
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][1];
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			speedBar[0].fillAmount = speedBar[0].fillAmount + 0.2f;
			speedBar[1].fillAmount = speedBar[1].fillAmount + 0.2f;
			speedBar[2].fillAmount = speedBar[2].fillAmount + 0.2f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][2])>0){ // 3000
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][2];
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			speedBar[1].fillAmount = speedBar[1].fillAmount + 0.3f;
			speedBar[2].fillAmount = speedBar[2].fillAmount + 0.2f;
		}else {
			powerUpLabel1.text = "MAX";
			speedBar[2].fillAmount = speedBar[2].fillAmount + 0.4f;
			powerUp1Bt.enabled = false;
			powerUp1Bt.isEnabled = false;
		}
		
		// Handling follows the same tier rule as speed, applied to handlingBar and powerUpLabel2.
		if(float.Parse(carsStructure[currentCar - 1]["powerup2"][0]) > 0){
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][0];
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][1])>0){
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][1];
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			handlingBar[0].fillAmount = handlingBar[0].fillAmount + 0.2f;
			handlingBar[1].fillAmount = handlingBar[1].fillAmount + 0.2f;
			handlingBar[2].fillAmount = handlingBar[2].fillAmount + 0.2f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][2])>0){
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][2];
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			handlingBar[1].fillAmount = handlingBar[1].fillAmount + 0.3f;
			handlingBar[2].fillAmount = handlingBar[2].fillAmount + 0.2f;
		}else {
			powerUpLabel2.text = "MAX";
			handlingBar[2].fillAmount = handlingBar[2].fillAmount + 0.4f;
			powerUp2Bt.enabled = false;
			powerUp2Bt.isEnabled = false;
		}
		
		// Braking follows the same tier rule, applied to brakingBar and powerUpLabel3.
		if(float.Parse(carsStructure[currentCar - 1]["powerup3"][0]) > 0){
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][0];
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][1])>0){
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][1];
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			brakingBar[0].fillAmount = brakingBar[0].fillAmount + 0.2f;
			brakingBar[1].fillAmount = brakingBar[1].fillAmount + 0.2f;
			brakingBar[2].fillAmount = brakingBar[2].fillAmount + 0.2f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][2])>0){
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][2];
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			brakingBar[1].fillAmount = brakingBar[1].fillAmount + 0.3f;
			brakingBar[2].fillAmount = brakingBar[2].fillAmount + 0.2f;
		}else {
			powerUpLabel3.text = "MAX";
			brakingBar[2].fillAmount = brakingBar[2].fillAmount + 0.4f;
			powerUp3Bt.enabled = false;
			powerUp3Bt.isEnabled = false;
		}

	}
	
	/// <summary>
	/// Stores the more buttons positions
	/// </summary>
	public void SaveMoreButtonsPositions()
	{
		// Captures the current local positions of the fan-out buttons. OnMoreButtonsClick later
		// uses their y values as targets when opening.
		FacbookPosition = Facebook.transform.localPosition;
		RatingsPosition = Rating.transform.localPosition;
		NoAdsPosition = NoAds.transform.localPosition;
		RestorePosition = Restore.transform.localPosition;
	}
	
	
	public void SetPreferences()
	{
		// A missing key counts as on: "ON" for sound, replay and music, and "isTilt" for controls.
		// Any other stored string counts as off or analog.
		soundstate = (PlayerPrefs.GetString("Sound", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		replaystate = (PlayerPrefs.GetString("Replay", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;

		musicstate = (PlayerPrefs.GetString("Music", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		tiltcontrolstate = (PlayerPrefs.GetString("Controller", "isTilt").Equals("isTilt")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		
		// A zero-duration TweenScale snaps the check sprite at once: scale one shows it (on),
		// scale zero hides it (off).
		if(soundstate == ToggleButtonStates.Closed)
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.one);

		

		if(replaystate == ToggleButtonStates.Closed)
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.one);

		if(musicstate == ToggleButtonStates.Closed)
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.one);
		
		// The two control sprites behave as a radio pair, so exactly one of them is shown.
		if(tiltcontrolstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(control01.gameObject, 0.0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0.0f, Vector3.zero);
		}
		else
		{
			TweenScale.Begin(control01.gameObject, 0.0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0.0f, Vector3.one);
		}
	}
	
	
	/// <summary>
	/// Scale the more buttons to vector3 zero
	/// </summary>
	public void ScaleMoreButtons()
	{
		// Collapses all four fan-out buttons at once, without animation.
		TweenScale.Begin(Facebook.gameObject, 0.0f, Vector3.zero);
		TweenScale.Begin(Rating.gameObject, 0.0f, Vector3.zero);
		TweenScale.Begin(NoAds.gameObject, 0.0f, Vector3.zero);
		TweenScale.Begin(Restore.gameObject, 0.0f, Vector3.zero);
	}
	
	
	/// <summary>
	/// Raises the settings click event.
	/// </summary>
	public void OnSettingsClick(){
		// Reapplies the sound, replay and music check sprites from the current states when
		// Settings opens. The control sprites are left as they are.
		MainMenu.alpha = 0;
		Settings.alpha = 1;
		if(soundstate == ToggleButtonStates.Closed)
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.one);
		
		
		
		if(replaystate == ToggleButtonStates.Closed)
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.one);
		
		if(musicstate == ToggleButtonStates.Closed)
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.zero);
		else
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.one);
	} 
	
	
	/// <summary>
	/// Raises the settings back click event.
	/// </summary>
	public void OnSettingsBackClick(){
		// The string preferences are written only here, so toggle changes are saved only when
		// Settings is left through this button. ReplayState and the volumes take effect as soon as
		// a toggle is clicked.
		Settings.alpha = 0;
		MainMenu.alpha = 1;
		
		PlayerPrefs.SetString("Sound", (soundstate == ToggleButtonStates.Open) ? "ON" : "OFF");
		PlayerPrefs.SetString("Replay", (replaystate == ToggleButtonStates.Open) ? "ON" : "OFF");
		PlayerPrefs.SetString("Music", (musicstate == ToggleButtonStates.Open) ? "ON" : "OFF");
		PlayerPrefs.SetString("Controller", (tiltcontrolstate == ToggleButtonStates.Open) ? "isTilt" : "isAnalog");
	}
	
	
	/// <summary>
	/// more buttons click
	/// </summary>
	public void OnMoreButtonsClick()
	{
		// Closing shrinks the four buttons and moves them back onto MoreButtons while it rotates
		// to 360 degrees. The Rating anchors are then reset to fixed offsets.
		if(morebuttonstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(Facebook.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			TweenScale.Begin(Rating.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			TweenScale.Begin(NoAds.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			TweenScale.Begin(Restore.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			
			
			TweenPosition.Begin(Facebook.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
			TweenPosition.Begin(Rating.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
			TweenPosition.Begin(NoAds.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
			TweenPosition.Begin(Restore.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);


			
			
			TweenRotation.Begin(MoreButtons.gameObject, MoreButtonsTransitionTime, Quaternion.Euler(0f, 0f, 360f));
			morebuttonstate = ToggleButtonStates.Closed;

			Rating.leftAnchor.absolute = 29;
			Rating.rightAnchor.absolute = 111;


		}
		else
		{
			// Open targets take x from MoreButtons and y from the saved positions, and the
			// two-argument Vector3 leaves z at 0. Facebook sits 93 units above Rating; with
			// MoreButtons at (300, -200) and RatingsPosition.y at -100, Facebook moves to (300,
			// -7).
			Vector3 ratingTarget = new Vector3(MoreButtons.transform.localPosition.x,RatingsPosition.y);
			Vector3 noAdsTarget = new Vector3(MoreButtons.transform.localPosition.x,NoAdsPosition.y);
			Vector3 restoreTarget = new Vector3(MoreButtons.transform.localPosition.x,RestorePosition.y);
			Vector3 facebookTarget = new Vector3(MoreButtons.transform.localPosition.x,RatingsPosition.y+93);

			TweenScale.Begin(Facebook.gameObject, MoreButtonsTransitionTime, Vector3.one);
			TweenScale.Begin(Rating.gameObject, MoreButtonsTransitionTime, Vector3.one);
			TweenScale.Begin(NoAds.gameObject, MoreButtonsTransitionTime, Vector3.one);
			TweenScale.Begin(Restore.gameObject, MoreButtonsTransitionTime, Vector3.one);
			
			
			TweenPosition.Begin(Facebook.gameObject, MoreButtonsTransitionTime, facebookTarget);
			TweenPosition.Begin(Rating.gameObject, MoreButtonsTransitionTime, ratingTarget);
			TweenPosition.Begin(NoAds.gameObject, MoreButtonsTransitionTime, noAdsTarget);
			TweenPosition.Begin(Restore.gameObject, MoreButtonsTransitionTime, restoreTarget);
			
			TweenRotation.Begin(MoreButtons.gameObject, MoreButtonsTransitionTime, Quaternion.Euler(0f, 0f, 180f));
			morebuttonstate = ToggleButtonStates.Open;
		}
	}
	
	
	/// <summary>
	/// Raises the settings sound click event.
	/// </summary>
	public void OnSettingsSoundClick()
	{
		// Mutes or restores every sound through AudioListener.volume. The music source ignores the
		// listener volume, so this toggle leaves the music alone.
		if(soundstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.zero);
			soundstate = ToggleButtonStates.Closed;
			AudioListener.volume = 0f;
		}
		else
		{
			TweenScale.Begin(sound.gameObject, 0.0f, Vector3.one);
			soundstate = ToggleButtonStates.Open;
			AudioListener.volume = 1f;
		}
	}


	public void OnSettingsReplayClick()
	{
		// Writes ReplayState straight away, unlike the "Replay" string, which is saved only in
		// OnSettingsBackClick.
		if(replaystate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.zero);
			replaystate = ToggleButtonStates.Closed;
			PlayerPrefs.SetInt("ReplayState", 0);
		}
		else
		{
			TweenScale.Begin(replay.gameObject, 0.0f, Vector3.one);
			replaystate = ToggleButtonStates.Open;
			PlayerPrefs.SetInt("ReplayState", 1);
		}
	}

	/// <summary>
	/// Raises the settings music click event.
	/// </summary>
	public void OnSettingsMusicClick()
	{
		// Changes only the music source's volume. The saved "Music" string follows when Settings
		// is closed.
		if(musicstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.zero);
			musicstate = ToggleButtonStates.Closed;
			audioS.volume = 0f;
		}
		else
		{
			TweenScale.Begin(music.gameObject, 0.0f, Vector3.one);
			musicstate = ToggleButtonStates.Open;
			audioS.volume = 1f;
		}
	}
	
	
	/// <summary>
	/// Raises the settings control01 click event.
	/// </summary>
	public void OnSettingsControl01Click()
	{
		// Selecting the control that is already active does nothing; only a change of mode swaps
		// the two sprites.
		if(tiltcontrolstate == ToggleButtonStates.Closed)
		{
			TweenScale.Begin(control01.gameObject, 0.0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0.0f, Vector3.zero);
			tiltcontrolstate = ToggleButtonStates.Open;
		}
		
	}
	
	
	/// <summary>
	/// Raises the settings control02 click event.
	/// </summary>
	public void OnSettingsControl02Click()
	{
		// Switches to the second control mode, which OnSettingsBackClick saves as "isAnalog".
		if(tiltcontrolstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(control01.gameObject, 0.0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0.0f, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;
		}
	}
	
	
	/// <summary>
	/// Raises the race play click event.
	/// </summary>
	public void OnRaceClick()
	{
		// The interstitial is skipped only when the stored int equals this exact value. Awake
		// seeds the key with 99, so the ad shows unless something else writes that value.
		if(PlayerPrefs.GetInt("Re112233")==6676)
		{
			
		}else{
			AdsController.instance.ShowInterstitial();
		}


		MainMenu.alpha = 0;
		CarSelection.alpha = 1;
	}

	/// <summary>
	/// The screens run in this order: MainMenu, CarSelection, GameMode, DifficultySelection,
	/// LevelSelection, then the scene load. Each back handler reverses one step.
	/// </summary>
	public void OnCarSelectionBackClick(){
		MainMenu.alpha = 1;
		CarSelection.alpha = 0;
	}

	public void OnCarSelectionNextClick() {
		// Moving on is possible only when the car and its current color are unlocked, because the
		// lock checks disable nextBt otherwise.
		CarSelection.alpha = 0;
		GameMode.alpha = 1;
	}

	/// <summary>
	/// gamemodes back.
	/// </summary>
	public void OnGameModeBack()
	{
		// Returns to car selection; the chosen mode stays in Shared.Instance until another mode
		// button overwrites it.
		CarSelection.alpha = 1;
		GameMode.alpha = 0;
	}

	/// <summary>
	/// normal mode button
	/// </summary>
	public void GameMode1()
	{
		// Each of the four mode buttons stores its number (1 to 4) in Shared.Instance.mode and
		// clears the challenge flag, which ChallengeNextClicked sets.
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 1;
		Shared.Instance.isChallengeMode = false;
	}

	/// <summary>
	/// bonus mode button
	/// </summary>
	public void GameMode2()
	{
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 2;
		Shared.Instance.isChallengeMode = false;
	}

	/// <summary>
	/// pursuite mode button
	/// </summary>
	public void GameMode3()
	{
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 3;
		Shared.Instance.isChallengeMode = false;
	}

	/// <summary>
	/// survival mode button
	/// </summary>
	public void GameMode4()
	{
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 4;
		Shared.Instance.isChallengeMode = false;
	}
	
	/// <summary>
	/// back in LevelSelection pannel
	/// </summary>
	public void OnLevelSelectionBackClick(){
		// Returns to difficulty selection; the Difficulty already stored in PlayerPrefs is kept.
		LevelSelection.alpha = 0;
		DifficultySelection.alpha = 1;
	}

	/// <summary>
	/// back in difficulty selectipon pannle
	/// </summary>
	public void OnDifficultySelectionBackClick()
	{
		// Returns to the mode screen; Shared.Instance.mode keeps the last choice.
		DifficultySelection.alpha = 0;
		GameMode.alpha = 1;
	}


	/// <summary>
	/// on Level Selection next in green valley
	/// </summary>
	public void OnLevelSelectionNextClick(){
		// Time.timeScale is set back to 1 before loading, so a paused time scale does not carry
		// into the race. The loading panel stays visible while scene 1 loads asynchronously, and
		// env "01" selects the first environment.
		Background.alpha = 0;
		LevelSelection.alpha = 0;
		Time.timeScale = 1;
		loadingPanel.alpha = 1f;
		Shared.Instance.env = "01";
		Application.LoadLevelAsync(1);
		
	}

	/// <summary>
	/// starts game in challenge mode
	/// </summary>
	public void GameMode5()
	{
		// Shows the challenge popup over the mode screen, which is dimmed to 0.3 rather than
		// hidden.
		challngePopUp.alpha = 1;
		GameMode.alpha =0.3f;
	}

	/// <summary>
	/// challenge popup next button
	/// </summary>
	public void ChallengeNextClicked()
	{
		// Challenge mode skips the difficulty and level screens by fixing Difficulty 1, mode 1 and
		// env "01" before loading scene 1 directly.
		challngePopUp.alpha = 0;
		
		PlayerPrefs.SetInt("Difficulty" , 1);	
		Shared.Instance.mode = 1;
		Shared.Instance.isChallengeMode = true;
		GameMode.alpha = 0;
		Background.alpha = 0;
		Time.timeScale = 1;
		loadingPanel.alpha = 1f;
		Shared.Instance.env = "01";
		Application.LoadLevelAsync(1);
	}

	/// <summary>
	/// challenge popup back button
	/// </summary>
	public void ChallengeBackClicked()
	{
		// Restores the mode screen to full opacity and hides the challenge popup.
		GameMode.alpha = 1;
		challngePopUp.alpha = 0;
		
	}

	/// <summary>
	/// yes click in second level buy popup
	/// </summary>
	public void onLevelPopupYes()
	{
		// The prices deducted here (5000 for level 2, 10000 for level 3) match the thresholds the
		// level buttons checked before opening this popup. Any other levelNum only closes the
		// popup.
		if(levelNum == 2)
		{
			Shared.Instance.currency -= 5000;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			level2Locked.alpha = 0f;
			PlayerPrefs.SetString("level2", "no");
		}else if(levelNum == 3){
			Shared.Instance.currency -= 10000;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			level3Locked.alpha = 0f;
			PlayerPrefs.SetString("level3", "no");
		}
		
			popupLevel.alpha = 0f;
		
	}

	/// <summary>
	/// no click in second level buy popup
	/// </summary>
	public void onLevelPopupNo()
	{
		// Closes the level purchase popup without charging or unlocking anything.
		popupLevel.alpha = 0f;
	}

	/// <summary>
	/// starts second level in game
	/// </summary>
	public void OnLevelSelectionNextClick2(){
		// A locked level with enough cash opens the purchase popup; without enough cash it opens
		// the cash shop and records the origin for the back button. An unlocked level loads scene
		// 1 with env "02".
		if(PlayerPrefs.GetString("level2", "yes") == "yes")
		{
			levelNum = 2;
			if(Shared.Instance.currency >= 5000)
			{
				popupLevel.alpha = 1f;
			}else{
				BuyCashSelection.alpha = 1;
				LevelSelection.alpha = 0;
				isFromLevelSelection = true;
			}



		}else{
			Background.alpha = 0;
			LevelSelection.alpha = 0;
			Time.timeScale = 1;
			loadingPanel.alpha = 1f;
			Shared.Instance.env = "02";
			Application.LoadLevelAsync(1);
		}
	}

	/// <summary>
	/// third level in game
	/// </summary>
	public void OnLevelSelectionNextClick3(){
		// Same flow as level 2, with a 10000 price and env "03".
		if(PlayerPrefs.GetString("level3", "yes") == "yes")
		{
			levelNum = 3;
			if(Shared.Instance.currency >= 10000)
			{
				popupLevel.alpha = 1f;
			}else{
				BuyCashSelection.alpha = 1;
				LevelSelection.alpha = 0;
				isFromLevelSelection = true;
			}
			
			
		}else{
			Background.alpha = 0;
			LevelSelection.alpha = 0;
			Time.timeScale = 1;
			loadingPanel.alpha = 1f;
			Shared.Instance.env = "03";
			Application.LoadLevelAsync(1);
		}
	}

	/// <summary>
	/// normal mode in difficulty selection
	/// </summary>
	public void OnDifficultyNormalClick(){
		// Normal difficulty is never locked; it stores Difficulty 1 and moves on to level
		// selection.
		LevelSelection.alpha = 1;
		DifficultySelection.alpha = 0;
		PlayerPrefs.SetInt("Difficulty" , 1);
		
	}

	/// <summary>
	/// hard mode in difficulty selection
	/// </summary>
	public void OnDifficultyHardClick(){
		// A locked difficulty with enough cash (5000) opens popupDifficulty; with less, it opens
		// the cash shop and leaves isFromLevelSelection as it was. An unlocked one stores
		// Difficulty 2 and moves on.
		if(PlayerPrefs.GetString("DifficultyHard", "yes") == "yes")
		{
			DifficultyNum = 2;
			if(Shared.Instance.currency >= 5000)
			{
				popupDifficulty.alpha = 1f;
			}else{
				BuyCashSelection.alpha = 1;
				DifficultySelection.alpha = 0;
			}
		
		}else{
			LevelSelection.alpha = 1;
			DifficultySelection.alpha = 0;
			PlayerPrefs.SetInt("Difficulty" , 2);
			
		}
	}

	/// <summary>
	/// insane mode on difficulty selection
	/// </summary>
	public void OnDifficultyInsaneClick(){
		// Same flow as hard, with a 10000 threshold and Difficulty 3.
		if(PlayerPrefs.GetString("DifficultyInsane", "yes") == "yes")
		{
			DifficultyNum = 3;
			if(Shared.Instance.currency >= 10000)
			{
				popupDifficulty.alpha = 1f;
			}else{
				BuyCashSelection.alpha = 1;
				DifficultySelection.alpha = 0;
			}

		}else{
			LevelSelection.alpha = 1;
			DifficultySelection.alpha = 0;
			PlayerPrefs.SetInt("Difficulty" , 3);
			
			
		}
	}

	/// <summary>
	/// yes button in difficulty popup
	/// </summary>
	public void onDifficultyPopupYes(){
		// Charges 5000 for hard or 10000 for insane, saves the score, refreshes all cash labels
		// and marks the difficulty unlocked. The popup is hidden whatever DifficultyNum holds.
		if(DifficultyNum == 2)
		{
			Shared.Instance.currency -= 5000;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			DifficultyHardLocked.alpha = 0f;
			PlayerPrefs.SetString("DifficultyHard", "no");
		}else if(DifficultyNum == 3){
			Shared.Instance.currency -= 10000;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			DifficultyInsaneLocked.alpha = 0f;
			PlayerPrefs.SetString("DifficultyInsane", "no");	}
			
			popupDifficulty.alpha = 0f;
	
		
	}

	/// <summary>
	/// no in difficulty popup
	/// </summary>
	public void onDifficultyPopupNo(){
		// Closes the difficulty purchase popup with no charge.
		popupDifficulty.alpha = 0;
	}
	
	/// <summary>
	/// back in buy cash pannel
	/// </summary>
	public void OnBuyCashBackClick(){
		// Returns to level selection and clears the flag only when a locked level opened the shop;
		// every other route returns to car selection.
		if(isFromLevelSelection)
		{
			BuyCashSelection.alpha = 0f;
			LevelSelection.alpha = 1;
			isFromLevelSelection = false;
		}else{
			BuyCashSelection.alpha = 0;
			CarSelection.alpha = 1;
		}
	}
	
	/// <summary>
	/// Opens the cash shop from car selection; isFromLevelSelection is left false, so back returns
	/// here.
	/// </summary>
	public void OnCarSelectionBuyCashClick(){
		BuyCashSelection.alpha = 1;
		CarSelection.alpha = 0;
	}

	/// <summary>
	/// changes color of selected car in carselection
	/// </summary>
	public void onCarPaintChangeLeft(){
		// Steps to the next paint variant and wraps to 0 past the end; with 4 textures, index 3
		// becomes 4, fails the check and resets to 0. If the car itself is locked, the overlay
		// keeps the car price and only the sprite changes. Otherwise the color price decides the
		// overlay and Next.
		currentColor ++;
		if(currentColor < carTextures.Length){
			// The choice is saved as a string in "SelectedColor". Start does not read it back and
			// always begins at color 0.
			PlayerPrefs.SetString("SelectedColor",string.Empty+currentColor);
			selectedCar.sprite2D = carTextures[currentColor];
			
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){
				
			}else {
					if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
						carLock.alpha = 1f;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0f;
						nextBt.enabled = true;
					}
			}
		}else{
			currentColor = 0;
			PlayerPrefs.SetString("SelectedColor","0");
			selectedCar.sprite2D = carTextures[currentColor];
			
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){
				
			}else {
					if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
						carLock.alpha = 1f;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0f;
						nextBt.enabled = true;
					}
			}
		}
	}
	
	/// <summary>
	/// changes selected color in carselection 
	/// </summary>
	public void onCarPaintChangeRight(){
		// Steps to the previous paint variant and wraps from -1 to the last index,
		// carTextures.Length - 1, then applies the same lock rules as the left arrow.
		currentColor --;
		if(currentColor >= 0){
			PlayerPrefs.SetString("SelectedColor",string.Empty+currentColor);
			selectedCar.sprite2D = carTextures[currentColor];
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){
				
			}else {
					if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
						carLock.alpha = 1f;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0f;
						nextBt.enabled = true;
					}
			}
		}else{
			currentColor = carTextures.Length - 1;
			PlayerPrefs.SetString("SelectedColor",string.Empty+currentColor);
			selectedCar.sprite2D = carTextures[currentColor];
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){
				
			}else {
					if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
						carLock.alpha = 1f;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0f;
						nextBt.enabled = true;
					}
			}
		}
	}

	/// <summary>
	/// changes selected car in carselection to left pressed
	/// </summary>
	public void onCarChangeLeft(){
		// Advances the car and wraps past cars.Length back to 1. carPowerUps runs before the lock
		// check, so a locked car ends with its upgrade buttons disabled. Color prices are reloaded
		// only for unlocked cars, and currentColor is carried over to the new car's textures.
		currentCar ++;
		if(currentCar <= cars.Length){
			carPowerUps();
			selectedCar.sprite2D = cars[currentCar - 1];
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){ // o for unlocked and > 0 for locked car
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar - 1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}else {
				Shared.Instance.loadCarColor(currentCar.ToString());
				if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
					carLock.alpha = 1f;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0f;
					nextBt.enabled = true;
				}
			}
			// Saved zero-padded, as Start expects when it parses and rebuilds the folder name.
			PlayerPrefs.SetString("SelectedCar","0"+currentCar);
			
			Debug.Log("car selected "+currentCar);
			carTextures = Resources.LoadAll<Sprite>("0"+currentCar);
			// The final preview is the paint variant from the newly loaded textures; the cars
			// sprite set just above is replaced here.
			selectedCar.sprite2D = carTextures[currentColor];
			
		}else{
			currentCar = 1;
			carPowerUps();
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){ // o for unlocked and > 0 for locked car
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar - 1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}else {
				Shared.Instance.loadCarColor(currentCar.ToString());
				if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
					carLock.alpha = 1f;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0f;
					nextBt.enabled = true;
				}
			}
			carTextures = Resources.LoadAll<Sprite>("0"+currentCar);
			selectedCar.sprite2D = cars[currentCar - 1];
			selectedCar.sprite2D = carTextures[currentColor];
			PlayerPrefs.SetString("SelectedCar","0"+currentCar);
			Debug.Log("car selected "+currentCar);
		}
	}
	
	/// <summary>
	/// changes selected car in carselection when right button is pressed 
	/// </summary>
	public void onCarChangeRight(){
		// Moves to the previous car and wraps from 0 to cars.Length, using the same sequence as
		// onCarChangeLeft: redraw bars, apply the lock, reload textures and save the selection.
		currentCar --;
		if(currentCar > 0){
			carPowerUps();
			selectedCar.sprite2D = cars[currentCar - 1];
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){ // o for unlocked and > 0 for locked car
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar - 1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}else {
				Shared.Instance.loadCarColor(currentCar.ToString());
				if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
					carLock.alpha = 1f;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0f;
					nextBt.enabled = true;
				}
			}
			carTextures = Resources.LoadAll<Sprite>("0"+currentCar);
			selectedCar.sprite2D = carTextures[currentColor];
			PlayerPrefs.SetString("SelectedCar","0"+currentCar);
			Debug.Log("car selected "+currentCar);
		}else{
			currentCar = cars.Length;
			carPowerUps();
			if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0){ // o for unlocked and > 0 for locked car
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar - 1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}else {
				Shared.Instance.loadCarColor(currentCar.ToString());
				if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
					carLock.alpha = 1f;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0f;
					nextBt.enabled = true;
				}
			}
			carTextures = Resources.LoadAll<Sprite>("0"+currentCar);
			selectedCar.sprite2D = cars[currentCar - 1];
			selectedCar.sprite2D = carTextures[currentColor];
			
			PlayerPrefs.SetString("SelectedCar","0"+currentCar);
			Debug.Log("car selected "+currentCar);
		}
		Debug.Log("car selected "+currentCar);
	}
	
	/// <summary>
	/// when click car rollover to unlock it
	/// </summary>
	public void carUnlockClicked(){
		// Only opens the confirmation; popupYesClicked does the charge and unlock.
		popup.alpha = 1f;
	}
	

	/// <summary>
	/// yes in tap button popup to unlock selected car 
	/// </summary>
	public void popupYesClicked(){

		// Both prices are read before anything changes; loadCarColor refreshes the color prices
		// for this car first. A locked and affordable car is unlocked and paid for first. A
		// still-locked color then needs a second confirmation. Example: car "15000" with 20000
		// currency leaves 5000, and a color priced "2000" keeps the overlay showing 2000.
		float carPrice = float.Parse(Shared.Instance.carLocked[currentCar - 1]);
		
		Shared.Instance.loadCarColor(currentCar.ToString());
		float colorPrice = float.Parse(Shared.Instance.carColor[currentColor]);

		if(float.Parse(Shared.Instance.carLocked[currentCar - 1]) > 0 && Shared.Instance.currency >= carPrice){
			
			// Marks the car unlocked in memory and persists it with StoreData before the currency
			// is deducted and saved.
			Shared.Instance.carLocked[currentCar - 1] = "0";  
			Shared.Instance.StoreData();
			Shared.Instance.currency -= carPrice;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			if(float.Parse(Shared.Instance.carColor[currentColor]) > 0){
				carLock.alpha = 1f;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
				popup.alpha = 0f;
			} else {
				nextBt.enabled = true;
				carLock.alpha = 0f;
				popup.alpha = 0f;
			}
			// Redraws the upgrade bars and buttons now that the car is unlocked.
			carPowerUps();
		}else if(carPrice == 0 && Shared.Instance.currency >= colorPrice && float.Parse(Shared.Instance.carColor[currentColor]) > 0){
			// set color unlocked
			Shared.Instance.carColor[currentColor] = "0";
			Shared.Instance.storeCarColor(currentCar.ToString());
			Shared.Instance.currency -= colorPrice;
			Shared.Instance.SaveScore();
			cashAmount.text = Shared.Instance.currency.ToString();
			cashAmtDifficulty.text = Shared.Instance.currency.ToString();
			cashAmtMode.text = Shared.Instance.currency.ToString();
			cashAmtShop.text = Shared.Instance.currency.ToString();
			cashAmtLevel.text = Shared.Instance.currency.ToString();
			nextBt.enabled = true;
			carLock.alpha = 0f;
			popup.alpha = 0f;
		}else{
			// Any other case opens the cash shop, including one where car and color are both
			// already unlocked.
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
			popup.alpha = 0f;
		}
	}

	public void Addhour()
	{
	}

	void Update()
	{
		// Refreshes the reward countdown only while the rewards panel is open.
		if(RewardOpen==true)
		{
		dayCheck();
		}
	}
	/// <summary>
	/// Tracks a daily login streak with two PlayerPrefs keys: PlayDate, the time the streak last
	/// advanced, and PrizeDay, the next reward day. If at least one whole day has passed but fewer
	/// than two, it pays 100, 200, 400, 800 or 1000 by PrizeDay and advances both keys. At two or
	/// more days the streak restarts at day 1 with no payment.
	/// </summary>
	public void dayCheck()
	{
		System.DateTime playTime = System.DateTime.Now;
		
		// The timestamp is written with the current culture's default format, which has no
		// fractional seconds, and parsed back with Convert.ToDateTime in the current culture.
		string newTime = System.Convert.ToString(playTime);
		
		// On the first call both keys are seeded, with now as PlayDate and day 1, so the
		// difference below is zero and nothing is paid.
		if(!PlayerPrefs.HasKey("PlayDate"))
		{
			PlayerPrefs.SetString("PlayDate",newTime);
		}
		
		if(!PlayerPrefs.HasKey("PrizeDay"))
		{
			PlayerPrefs.SetInt("PrizeDay",1);
		}
		string prevTime = PlayerPrefs.GetString("PlayDate");
		
		System.DateTime oldTime = System.Convert.ToDateTime(prevTime);
		int PrizeDay = PlayerPrefs.GetInt("PrizeDay");
		
		
		// Only the whole Days of the difference choose the branch: 23 hours 59 minutes counts as
		// 0, and 36 hours counts as 1.
		System.TimeSpan difference = playTime.Subtract(oldTime);
		
		System.DateTime nextRewardTime = oldTime.AddDays(1);
		
		System.TimeSpan timeLeft = nextRewardTime.Subtract(playTime);
		
		// Shows the time left until PlayDate plus one day, using only the Hours, Minutes and
		// Seconds parts. Example: PlayDate yesterday at 10:00 and now 09:30 shows 00:30:00.
		RewardTimeLeft.text = "NEXT REWARD: "+string.Format("{0:D2}:{1:D2}:{2:D2}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
		
		// Before a day has passed, the current day's sprite is turned white; all days from 5 on
		// share the last sprite.
		if(difference.Days == 0)
		{
			if(PrizeDay == 1)
			{
				DayRewards[0].color = UnityEngine.Color.white;
				
			}
			if(PrizeDay == 2)
			{
				DayRewards[1].color = UnityEngine.Color.white;
				
			}
			if(PrizeDay == 3)
			{
				DayRewards[2].color = UnityEngine.Color.white;
				
			}
			if(PrizeDay == 4)
			{
				DayRewards[3].color = UnityEngine.Color.white;
				
			}
			if(PrizeDay >= 5)
			{
				DayRewards[4].color = UnityEngine.Color.white;
				
			}
		}
		// Each reward plays the cash sound, saves the score and refreshes all five cash labels.
		if(difference.Days == 1)
		{
			if(PrizeDay == 1)
			{
				audioS.PlayOneShot(CashSound, 0.7F);
				Shared.Instance.currency += 100;
				Shared.Instance.SaveScore();
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}
			
			if(PrizeDay == 2)
			{
				audioS.PlayOneShot(CashSound, 0.7F);
				Shared.Instance.currency += 200;
				Shared.Instance.SaveScore();
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}
			if(PrizeDay == 3)
			{
				audioS.PlayOneShot(CashSound, 0.7F);
				Shared.Instance.currency += 400;
				Shared.Instance.SaveScore();
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}
			if(PrizeDay == 4)
			{
				audioS.PlayOneShot(CashSound, 0.7F);
				Shared.Instance.currency += 800;
				Shared.Instance.SaveScore();
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}
			// From day 5 on, every further daily claim pays 1000, since PrizeDay keeps rising with
			// no upper limit.
			if(PrizeDay >= 5)
			{
				audioS.PlayOneShot(CashSound, 0.7F);
				Shared.Instance.currency += 1000;
				Shared.Instance.SaveScore();
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}
			
			// Moving PlayDate to now restarts the 24-hour wait, so the next call in the same frame
			// or later in the day sees a difference of 0 and cannot pay twice.
			PlayerPrefs.SetString("PlayDate",newTime);
			PlayerPrefs.SetInt("PrizeDay", PlayerPrefs.GetInt("PrizeDay")+1);
			
		}
		else if(difference.Days >= 2)
		{
			// A gap of two or more days resets the streak without paying. A clock set backwards
			// gives negative Days and matches no branch.
			PlayerPrefs.SetInt("PrizeDay", 1);
			PlayerPrefs.SetString("PlayDate",newTime);

		}
		
	}

	/// <summary>
	/// no in tap button popup
	/// </summary>
	public void popupNoClicked(){
		// Dismisses the unlock confirmation without charging.
		popup.alpha = 0f;
	}
	
	/// <summary>
	/// yes in upgrade popup
	/// </summary>
	public void popup2YesClicked(){
		// Buys the first unbought tier of the selected stat at its stored price, raises the car's
		// stat and saves it, marks the tier "0" and persists carsStructure. Affordability is not
		// checked again here; the upgrade buttons checked it before opening popup2. A
		// powerUpSelected of 0 does nothing.
		if(powerUpSelected == 1){ // speed
			if(float.Parse(carsStructure[currentCar - 1]["powerup1"][0])>0){ // 1000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup1"][0]);
				Shared.Instance.SaveScore();
				
				float velocity = float.Parse(Shared.Instance.carVelocity[currentCar - 1]);
				// Each speed tier adds 0.05; a stored velocity of "1.2" becomes 1.25 and is saved
				// back as a string.
				velocity = velocity+0.05f;
				Shared.Instance.carVelocity[currentCar - 1] = velocity.ToString();
				Shared.Instance.StoreCarVelocity();
				
				carsStructure[currentCar - 1]["powerup1"][0] = "0"; // 1000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][1];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			} else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][1])>0){ // 2000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup1"][1]);
				Shared.Instance.SaveScore();
				
				float velocity = float.Parse(Shared.Instance.carVelocity[currentCar - 1]);
				velocity = velocity+0.05f;
				Shared.Instance.carVelocity[currentCar - 1] = velocity.ToString();
				Shared.Instance.StoreCarVelocity();
				
				carsStructure[currentCar - 1]["powerup1"][1] = "0"; // 2000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][2];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][2])>0){ // 3000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup1"][2]);
				Shared.Instance.SaveScore();
				
				float velocity = float.Parse(Shared.Instance.carVelocity[currentCar - 1]);
				velocity = velocity+0.05f;
				Shared.Instance.carVelocity[currentCar - 1] = velocity.ToString();
				Shared.Instance.StoreCarVelocity();
				
				carsStructure[currentCar - 1]["powerup1"][2] = "0"; // 3000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel1.text = string.Empty;
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}
			// carPowerUps runs after the purchase and redraws the bars, label and button state.
			// After the last tier its "MAX" replaces the empty label set just above.
			carPowerUps();
		} else if(powerUpSelected == 2){ // handling
			if(float.Parse(carsStructure[currentCar - 1]["powerup2"][0]) > 0){ // 1000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup2"][0]);
				Shared.Instance.SaveScore();
				
				float handling = float.Parse(Shared.Instance.carHandling[currentCar - 1]);
				// The first handling tier adds 1, and the later two add 0.5 each.
				handling = handling+1;
				Shared.Instance.carHandling[currentCar - 1] = handling.ToString();
				Shared.Instance.StoreCarHandling();
				
				carsStructure[currentCar - 1]["powerup2"][0] = "0"; // 1000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][1];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][1]) > 0){ // 2000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup2"][1]);
				Shared.Instance.SaveScore();
				
				float handling = float.Parse(Shared.Instance.carHandling[currentCar - 1]);
				handling = handling+0.5f;
				Shared.Instance.carHandling[currentCar - 1] = handling.ToString();
				Shared.Instance.StoreCarHandling();
				
				carsStructure[currentCar - 1]["powerup2"][1] = "0"; // 2000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][2];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][2]) > 0){ // 3000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup2"][2]);
				Shared.Instance.SaveScore();
				
				float handling = float.Parse(Shared.Instance.carHandling[currentCar - 1]);
				handling = handling+0.5f;
				Shared.Instance.carHandling[currentCar - 1] = handling.ToString();
				Shared.Instance.StoreCarHandling();
				
				carsStructure[currentCar - 1]["powerup2"][2] = "0"; // 3000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel2.text = string.Empty;
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
				powerUp2Bt.enabled = false;
			}
			carPowerUps();
		}else if(powerUpSelected == 3){ // braking
			if(float.Parse(carsStructure[currentCar - 1]["powerup3"][0]) > 0){ // 1000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup3"][0]);
				Shared.Instance.SaveScore();
				
				float braking = float.Parse(Shared.Instance.carBraking[currentCar - 1]);
				// Each braking tier adds 0.0015 to the stored braking value.
				braking = braking+0.0015f;
				Shared.Instance.carBraking[currentCar - 1] = braking.ToString();
				Shared.Instance.StoreCarBraking();
				
				carsStructure[currentCar - 1]["powerup3"][0] = "0"; // 1000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][1];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][1]) > 0){ // 2000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup3"][1]);
				Shared.Instance.SaveScore();
				
				float braking = float.Parse(Shared.Instance.carBraking[currentCar - 1]);
				braking = braking+0.0015f;
				Shared.Instance.carBraking[currentCar - 1] = braking.ToString();
				Shared.Instance.StoreCarBraking();
				
				carsStructure[currentCar - 1]["powerup3"][1] = "0"; // 2000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][2];
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
			}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][2]) > 0){ // 3000
				Shared.Instance.currency -= float.Parse(carsStructure[currentCar - 1]["powerup3"][2]);
				Shared.Instance.SaveScore();
				
				float braking = float.Parse(Shared.Instance.carBraking[currentCar - 1]);
				braking = braking+0.0015f;
				Shared.Instance.carBraking[currentCar - 1] = braking.ToString();
				Shared.Instance.StoreCarBraking();
				
				carsStructure[currentCar - 1]["powerup3"][2] = "0"; // 3000
				
				Shared.Instance.storePowerUps(carsStructure);
				powerUpLabel3.text = string.Empty;
				popup2.alpha = 0f;
				powerUpSelected = 0;
				
				cashAmount.text = Shared.Instance.currency.ToString();
				cashAmtDifficulty.text = Shared.Instance.currency.ToString();
				cashAmtMode.text = Shared.Instance.currency.ToString();
				cashAmtShop.text = Shared.Instance.currency.ToString();
				cashAmtLevel.text = Shared.Instance.currency.ToString();
				powerUp3Bt.enabled = false;
			}
			carPowerUps();
		}
	}
	
	/// <summary>
	/// no in upgrade popup
	/// </summary>
	public void popup2NoClicked(){
		// Closes the upgrade popup; powerUpSelected keeps its value until the next upgrade button
		// overwrites it.
		popup2.alpha = 0f;
	}
	
	/// <summary>
	/// upgrade speed 
	/// </summary>
	public void upgradeSpeed(){
		// The popup opens only if some unbought tier passes its fixed threshold by position: 1000,
		// 2000 or 3000, whatever price is stored. Example: tier 1 bought and 1500 currency gives a
		// second tier needing 2000, so the cash shop opens. With all tiers bought, the cash shop
		// opens as well.
		powerUpSelected = 1;
		if(float.Parse(carsStructure[currentCar - 1]["powerup1"][0]) > 0 && Shared.Instance.currency >= 1000){ // 1000
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][1]) > 0 && Shared.Instance.currency >= 2000){ // 2000
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup1"][2])>0 && Shared.Instance.currency >= 3000){ // 3000
			popup2.alpha = 1f;
		}else{
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
	}
	
	/// <summary>
	/// upgrade handling
	/// </summary>
	public void upgradeHandling(){
		// Same rule as speed, using the "powerup2" tiers.
		powerUpSelected = 2;
		if(float.Parse(carsStructure[currentCar - 1]["powerup2"][0])>0 && Shared.Instance.currency >= 1000){
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][1])>0 && Shared.Instance.currency >= 2000){
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup2"][2])>0 && Shared.Instance.currency >= 3000){
			popup2.alpha = 1f;
		}else{
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
	}
	
	/// <summary>
	/// upgrade braking
	/// </summary>
	public void upgradeBraking(){
		// Same rule as speed, using the "powerup3" tiers.
		powerUpSelected = 3;
		if(float.Parse(carsStructure[currentCar - 1]["powerup3"][0])>0 && Shared.Instance.currency >= 1000){
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][1])>0 && Shared.Instance.currency >= 2000){
			popup2.alpha = 1f;
		}else if(float.Parse(carsStructure[currentCar - 1]["powerup3"][2])>0 && Shared.Instance.currency >= 3000){
			popup2.alpha = 1f;
		}else{
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
	}
	
}
