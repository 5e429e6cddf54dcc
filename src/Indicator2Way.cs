using UnityEngine;
using System.Collections;

public class Indicator2Way : MonoBehaviour 
{
	public TransformCarControllerAI2Way car;
	public bool isLeft = false;
	
	bool blinkMe;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		// ChangingLane -1 means a move to the left and 1 a move to the right; any other value ends
		// blinking.
		if(car.ChangingLane == -1)
		{
			if(isLeft == true && !blinkMe)
			{
				// blinkMe is set before starting so later frames do not start a second coroutine, and a
				// blink still waiting out the last lane change is stopped.
				blinkMe = true;
				StopCoroutine("IndicatorBlink");
				StartCoroutine("IndicatorBlink");
			}
		}
		else if(car.ChangingLane == 1)
		{
			if(isLeft == false && !blinkMe)
			{
				blinkMe = true;
				StopCoroutine("IndicatorBlink");
				StartCoroutine("IndicatorBlink");
			}
		}
		else
		{
			blinkMe = false;
		}
	}
	
	public IEnumerator IndicatorBlink()
	{
		bool State = true;
	
		while(blinkMe)
		{
			// State starts true and flips first, so each blink opens with the light off for 0.4 s.
			State = !State;
			
			GetComponent<Renderer>().enabled = State;
			
			yield return new WaitForSeconds(0.4f);
		}
		
		// Blinking stops only after the current 0.4 s wait, then the light is left off.
		GetComponent<Renderer>().enabled = false;
	}
}
