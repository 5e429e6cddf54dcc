/*
 * Runs the win and lose rules for the challenge chosen by UIChM.Challangeno. Start clears the
 * shared hit flag and, for timed challenges, shows and starts the notifier's timer. Each frame,
 * Update runs that challenge's success check and then its fail check. The checks read the
 * notifier's timer, overtake count, distance and game-end flag, plus the shared hit flag, and
 * report through OnChallangeComplete or OnChallangeFail.
 */
using UnityEngine;

public class ChallangeManager : MonoBehaviour {
	public InGameNotifier IGN;
	public UIChallengeManager UIChM;

	bool activated;
	bool shoulcheck;
	/// <summary>
	/// Every check tests this first and the one that fires clears it, so a challenge reports only
	/// once.
	/// </summary>
	bool Check = true;

	// Function assignment to   different  challenge manger is followed with the challenge number 

	// Use this for initialization
	void Start () {
		// Cleared so that a hit flag still set from before doesn't fail a hit-checking challenge
		// on its first frame.
		Shared.Instance.isHit = false;
		print("Challenge no is "+UIChM.Challangeno);

		// Challenges 1 and 11 start the timer at 60, and 8, 10 and 12 to 15 start it at 120.
		// Challenges 5, 6 and 7 start it but keep the notifier's own value.
		switch (UIChM.Challangeno) {

		case 1:
			Challange1Custom ();
			IGN.timerCount = 60;
			break;
		
		// Challenges 2, 3, 4 and 9, and any number outside 1 to 15, leave the timer as the scene
		// set it.
		case 2:
			break;
		
		case 3:
			break;
		
		case 4:
			break;
		
		case 5:
			Challange1Custom ();
			break;
		
		case 6:
			Challange1Custom ();
			break;
		
		case 7:
			Challange1Custom ();
			break;
		
		case 8:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		
		case 9:
			break;
		
		case 10:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		
		case 11:
			Challange1Custom ();
			IGN.timerCount = 60;
			break;
		
		case 12:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		case 13:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		case 14:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		case 15:
			Challange1Custom ();
			IGN.timerCount = 120;
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {

		// Challange manager continiously check on different  challenge for functionality

		switch (UIChM.Challangeno) {
		// Success is tested before fail, so on a frame where both hold, the challenge counts as
		// complete.
		case 1:
			Challange1SuccessCheck ();
			Challange1FailCheck ();
			break;
		
		case 2:
			Challange2SuccessCheck ();
			Challange2FailCheck ();
			break;
		
		case 3:
			Challange3SuccessCheck ();
			Challange3FailCheck ();
			break;
		
		case 4:
			Challange4SuccessCheck ();
			Challange4FailCheck ();
			break;
		
		case 5:
			Challange5SuccessCheck ();
			Challange5FailCheck ();
			break;
		
		case 6:
			Challange6SuccessCheck ();
			Challange6FailCheck ();
			break;
		
		case 7:
			Challange7SuccessCheck ();
			Challange7FailCheck ();
			break;
		
		case 8:
			Challange8SuccessCheck ();
			Challange8FailCheck ();
			break;
		
		case 9:
			Challange9SuccessCheck ();
			Challange9FailCheck ();
			break;
		
		case 10:
			Challange10SuccessCheck ();
			Challange10FailCheck ();
			break;
		
		case 11:
			Challange11SuccessCheck ();
			Challange11FailCheck ();
			break;
		
		case 12:
			Challange12SuccessCheck ();
			Challange12FailCheck ();
			break;
			
		case 13:
			Challange13SuccessCheck ();
			Challange13FailCheck ();
			break;
		case 14:
			Challange14SuccessCheck ();
			Challange14FailCheck ();
			break;
		case 15:
			Challange15SuccessCheck ();
			Challange15FailCheck ();
			break;
		default:
			break;
		}
	}

	// Success and fail condition for challenge no 15

	 void Challange15SuccessCheck()
	{
		// Needs at least five overtakes and 25 distance with no hit, while timerCount is zero or
		// more.
		if (Check && IGN.timerCount >= 0 && IGN.overTakeCount>=5 && !Shared.Instance.isHit && IGN.distanceCoverd>=25) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange15FailCheck()
	{
		// By precedence, this fails on game end with time left, on any hit, or when timerCount is
		// below zero with either target unmet, e.g. 6 overtakes but 20 distance.
		if (Check && IGN.timerCount > 0 && IGN.isGameEnd || (Check && Shared.Instance.isHit || Check && IGN.timerCount<0 && (IGN.overTakeCount<5 || IGN.distanceCoverd<25))) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 14

	 void Challange14SuccessCheck()
	{
		
		// Needs seven overtakes and no hit while timerCount is zero or more.
		if (Check && IGN.timerCount >= 0 && IGN.overTakeCount>=7 && !Shared.Instance.isHit) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange14FailCheck()
	{ 
		// Fails on a hit, or with under seven overtakes once timerCount is at most zero or the
		// game ends. At zero with seven overtakes, success has already fired.
		if (Check && (IGN.timerCount <= 0 || IGN.isGameEnd ) && IGN.overTakeCount < 7 || Check && Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 13

	 void Challange13SuccessCheck()
	{

		// Succeeds once timerCount is zero or below without a hit.
		if (Check && IGN.timerCount <= 0 && !Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			// This challenge alone sets the shared mode, to 1, before reporting.
			Shared.Instance.mode = 1;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange13FailCheck()
	{
		// Fails on a hit, or on game end while timerCount is still above zero.
		if (Check && IGN.timerCount > 0 && IGN.isGameEnd || Check && Shared.Instance.isHit) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 12

	 void Challange12SuccessCheck()
	{
		// Needs 25 distance and no hit while timerCount is above zero.
		if (Check && IGN.timerCount > 0 && IGN.distanceCoverd >= 25 && !Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange12FailCheck()
	{ 

		// Fails on a hit, or when timerCount is below zero with distance under 25. Game end alone
		// does not fail this challenge.
		if (Check && IGN.timerCount < 0 && IGN.distanceCoverd < 25 || Check && Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 11

	 void Challange11SuccessCheck()
	{

		// Needs three overtakes and no hit while timerCount is above zero.
		if (Check && IGN.timerCount > 0 && IGN.overTakeCount >= 3 && !Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange11FailCheck()
	{
		// Fails on a hit, or when timerCount is below zero with fewer than three overtakes.
		if (Check && IGN.timerCount < 0 && IGN.overTakeCount < 3 || Check && Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 10

	 void Challange10SuccessCheck()
	{
		// Distance is compared times ten, so 400 means a distance of 40: 40 gives 400 and passes,
		// while 39 gives 390 and does not.
		if (Check && IGN.timerCount > 0 && IGN.distanceCoverd * 10 >= 400 && !Shared.Instance.isHit) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange10FailCheck()
	{
		// Fails on a hit, or with distance under 40 on game end or when timerCount is below zero.
		if ((Check && IGN.distanceCoverd * 10 < 400 && IGN.isGameEnd) || Check && Shared.Instance.isHit || Check && IGN.distanceCoverd * 10 < 400 && IGN.timerCount < 0) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 9

	 void Challange9SuccessCheck()
	{
		// Untimed: needs a distance of 50 (500 after the times-ten scale) and no hit.
		if (Check && IGN.distanceCoverd * 10 >= 500 && !Shared.Instance.isHit) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange9FailCheck()
	{
		// Fails on a hit, or on game end short of 50.
		if (Check && IGN.distanceCoverd * 10 < 500 && IGN.isGameEnd || Check && Shared.Instance.isHit) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 8

	 void Challange8SuccessCheck()
	{
		// Succeeds once timerCount is below zero without a hit.
		if (Check && IGN.timerCount < 0 && !Shared.Instance.isHit) {
			Check = false;

			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
				
			UIChM.OnChallangeComplete ();
		}

		 
	}

	void Challange8FailCheck()
	{
		

		// Fails on a hit, or on game end with timerCount above zero.
		if (Check && IGN.timerCount > 0 && IGN.isGameEnd || Check && Shared.Instance.isHit) {
			Check = false;
			print ("i am going to call on fail fuction for challenge no 8   value of timer is " + IGN.timerCount + "value of game end is " + IGN.isGameEnd + "value of ishit is " + Shared.Instance.isHit);
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 7

	void Challange7SuccessCheck()
	{

		// Needs five overtakes, with no timer or hit condition.
		if (Check && (IGN.overTakeCount >= 5)) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange7FailCheck()
	{

		// Game end fails unless success already fired. Time below zero with fewer than five
		// overtakes also fails. Hits are not checked.
		if (Check && IGN.isGameEnd || (Check && IGN.overTakeCount < 5 && IGN.timerCount < 0)) {
			print ("i am in fail of challenge seven and " + Check);
				Check = false;

				if (IGN.timerCount < 0) {
					TimeLabelResetter ();
				}

				print ("i am going to call on fail fuction for challenge no 7");

				UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 6

	 void Challange6SuccessCheck()
	{

		// Needs a distance of 20 (200 after scaling), with no hit condition.
		if (Check && IGN.distanceCoverd * 10 >= 200) {
			Check = false;
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange6FailCheck()
	{
		// Fails on game end with time left, or when timerCount is below zero with distance at or
		// under 20. Exactly 20 is caught by success first.
		if ((Check && IGN.timerCount > 0 && IGN.isGameEnd) || (IGN.distanceCoverd * 10 <= 200 && Check && IGN.timerCount < 0)) {
			if (IGN.timerCount < 0) {
				TimeLabelResetter ();
			}
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 5

	 void Challange5SuccessCheck()
	{
		// Needs 15 distance while timerCount is zero or more.
		if (Check && IGN.timerCount >= 0 && IGN.distanceCoverd >= 15) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange5FailCheck()
	{
		// Fails on game end with time left, or at or under 15 distance when timerCount is below
		// zero.
		if ((Check && IGN.timerCount > 0 && IGN.isGameEnd) || (IGN.distanceCoverd <= 15 && Check && IGN.timerCount < 0)) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 4

	 void Challange4SuccessCheck()
	{
		// Untimed: needs three overtakes and fails only on game end short of that.
		if (Check && IGN.overTakeCount >= 3) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange4FailCheck()
	{
		if (Check && IGN.overTakeCount < 3 && IGN.isGameEnd) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 3

	 void Challange3SuccessCheck()
	{
		// Untimed: needs a distance of 20 (200 scaled) and fails only on game end short of it.
		if (Check && IGN.distanceCoverd * 10 >= 200) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange3FailCheck()
	{
		if (Check && IGN.distanceCoverd * 10 < 200 && IGN.isGameEnd) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 2

	 void Challange2SuccessCheck()
	{
		// Untimed: needs a distance of 10 and fails only on game end short of it.
		if (Check && IGN.distanceCoverd >= 10) {
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange2FailCheck()
	{
		if (Check && IGN.distanceCoverd < 10 && IGN.isGameEnd) {
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}

	// Success and fail condition for challenge no 1

	 void Challange1SuccessCheck()
	{
		// Succeeds once timerCount is below zero. Hits are not checked.
		if (Check && IGN.timerCount < 0) {
			TimeLabelResetter ();
			Check = false;
			UIChM.OnChallangeComplete ();
		}
	}

	void Challange1FailCheck()
	{
		// Fails on game end while timerCount is still above zero.
		if (Check && IGN.timerCount > 0 && IGN.isGameEnd) {
			
			Check = false;
			UIChM.OnChallangeFail ();
		}
	}



	// Function used to reset time for each challenge for some cases

	void TimeLabelResetter()
	{
		// Run before a report when timerCount is below zero, so the label reads zero rather than a
		// negative time.
		IGN.timerLabel.text = "0.0s";
		IGN.timerCount = 0;
	}

	// Custom function for each challenge for configuration as each challege have some different setting 
	// e.g time is default in some challenge i.e challenge no 1

	void Challange1Custom()
	{
		// Shows the timer widget, sets its label to 0s and lets the notifier run the timer. The
		// caller in Start sets any start value.
		IGN.timer.alpha = 1;
		IGN.timerLabel.text = "0s";
		IGN.should_runtimer = true;

	
	}





}
