/*
 * Freezes the player car and three AI opponents at scene start and releases them after a
 * countdown. Awake switches off the RCCCarControllerV2 here and each opponent's
 * RCCAICarController; loadCount, started from Start, waits one second, shows 3, 2, 1 and Go for
 * one second apiece, then enables every controller.
 */
using UnityEngine;
using System.Collections;

public class Fourplayer1 : MonoBehaviour {

	public GameObject Count_3;
	public GameObject Count_2;
	public GameObject Count_1;
	public GameObject Go;
	public AudioSource Sound_Three;

	public RCCAICarController Opponent_car1;
	public RCCAICarController Opponent_car2;
	public RCCAICarController Opponent_car3;

	// Use this for initialization
	void Awake () 
	{
		GetComponent<RCCCarControllerV2>().enabled=false;
		Opponent_car1.enabled=false;
		Opponent_car2.enabled=false;
		Opponent_car3.enabled=false;
	}
	void Start ()
	{
		StartCoroutine (loadCount());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	IEnumerator loadCount()
	{

	
		// Sound_Three plays once, at "3"; the waits are in scaled time and stop while the game is
		// paused.
		yield return new WaitForSeconds (1);
		Count_3.SetActive (true);
		Sound_Three.Play();
		yield  return new WaitForSeconds (1);
		Count_3.SetActive (false);
		      Count_2.SetActive (true);
		yield  return new WaitForSeconds (1);
		       Count_2.SetActive (false);
		Count_1.SetActive (true);
		yield  return new WaitForSeconds (1);
		       Count_1.SetActive (false);
		Go.SetActive (true);
		yield  return new WaitForSeconds (1);
		       Go.SetActive (false);
		Opponent_car1.enabled=true;
		Opponent_car2.enabled=true;
		Opponent_car3.enabled=true;

		GetComponent<RCCCarControllerV2>().enabled=true;

		
	}

}
