using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoostBtn : MonoBehaviour 
{
	public GameObject boostBtn;
	bool isDraining;
	bool canStartWait;
	bool isPressPending;

	void Start () 
	{
		isDraining = false;
		isPressPending = false;
		canStartWait = true;
	}

	/// <summary>
	/// While not in use, the bar refills by 0.005 per frame, so a full refill takes 200 frames.
	/// Once pressed, it drains by 0.008 per frame, so a full drain takes 125 frames. After reaching
	/// zero, it waits 5 seconds before refilling.
	/// </summary>
	void Update ()
	{
		// if boost is zero  then  wait  for 5 second
		if(boostBtn.GetComponent<Image>().fillAmount <= 0)
		{
			if(canStartWait)
			{
				canStartWait = false;
				StartCoroutine(loadBoost());
			}
		}

		// increses the  boost
		if(!isDraining)
		{
			boostBtn.GetComponent<Image>().fillAmount += 0.005f;
		}

		//  if  boost  is more then 0 and < =  1 then  activate  boost
		if(boostBtn.GetComponent<Image>().fillAmount > 0)
		{
			if(isPressPending)
			{
				isPressPending = false;
				isDraining = true;
			}
		}
		// decrese  boosr  value 
		if(isDraining)
		{
			boostBtn.GetComponent<Image>().fillAmount -= 0.008f;
		}
		// once the bar refills from zero, the next zero loads the boost again
		if(boostBtn.GetComponent<Image>().fillAmount > 0)
		{
			canStartWait = true;
		}
	}

	// boost  button  method
	public void boostMethod()
	{
		isPressPending = true;
		// Image clamps fillAmount to 0..1, so a refilled bar reaches exactly 1. A press below full
		// still starts the drain through isPressPending, but without boost.
		if(boostBtn.GetComponent<Image>().fillAmount == 1)
		{
			GamePlay.isBoost = true;
			// boostInput doubles but stays between 1 and 2.5. For example, 1 becomes 2 and 2
			// becomes 2.5.
			RCCCarControllerV2.instance.boostInput = Mathf.Clamp(RCCCarControllerV2.instance.boostInput*2,1 ,2.5f);
		}
		else
		{
			GamePlay.isBoost = false;
			RCCCarControllerV2.instance.boostInput = 1;
		}
	}

	// when  press button then  star boost is start when it zero

	IEnumerator loadBoost()
	{
		GamePlay.isBoost = false;
		RCCCarControllerV2.instance.boostInput = 1;
		// WaitForSeconds runs on scaled time, so the 5 second wait stops while the game is paused.
		yield return new WaitForSeconds(5);
		isDraining= false;
	}
}
