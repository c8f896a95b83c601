/*
 * Sits on an elimination checkpoint and counts how many opponents pass it before the player. If
 * the third opponent arrives while the player has not passed, the player fails and the HUD is
 * hidden; if the player got through first, that third opponent is deactivated instead. Example:
 * two opponents pass, then the player, then a third opponent: OppCounter reaches 3 with
 * playerPassed true, so that car is removed.
 */
using UnityEngine;

public class Race_Manager1 : MonoBehaviour {

	int OppCounter;
	bool playerPassed;
	public GameObject level_Fail;
	public GameObject pausebtn;
	public GameObject race;
	public GameObject break1;
	public GameObject boost_img;
	public GameObject boost_btn;

	// Use this for initialization
	void Start () 
	{
		OppCounter = 0;
		playerPassed = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "opponent")
		{
			OppCounter++;
			if (OppCounter == 3)
			{
				if (!playerPassed)
				{
					print ("race failed.....");
					print ("Player eliminated  .....");
					level_Fail.SetActive (true);
					Time.timeScale = 0;
					race.SetActive (false);
					break1.SetActive (false);
					boost_img.SetActive (false);
					boost_btn.SetActive (false);
					pausebtn.SetActive (false);
				}
				else
				{
					print (other.gameObject.name + "eliminated  .....");
					other.gameObject.SetActive (false);
				}
			}
		}
		else if (other.gameObject.tag == "Player")
		{
			// The player arriving after three opponents is also eliminated; arriving earlier only
			// sets playerPassed.
			if (OppCounter == 3)
			{
				print ("race failed.....");
				print ("Player eliminated  .....");
				level_Fail.SetActive (true);
				Time.timeScale = 0;
				race.SetActive (false);
				break1.SetActive (false);
				boost_img.SetActive (false);
				boost_btn.SetActive (false);
				pausebtn.SetActive (false);
			}
			else
			{
				playerPassed = true;
			}
		}
	}
}
