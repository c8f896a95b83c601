/*
 * Runs a race on the player car: Start prepares cameras, nitro objects, audio and ads, Update
 * turns the shared isBoost flag into engine torque, and trigger tags end or change the race. A
 * "complete" trigger swaps to the finish camera and, after MYComp's two-second wait, freezes time
 * and shows the completion panel; "fail" freezes at once. pause, resume, restart, menu and next
 * are button handlers that set Time.timeScale and load scenes.
 */
using UnityEngine;
using System.Collections;
public class GamePlay : MonoBehaviour
{
	public GameObject Level_complete;
	
	public GameObject level_fail;
	public GameObject Pause_panel;
	public GameObject cam;
	public GameObject rcccam;
	public GameObject boost1;
	public GameObject boost2;
	public GameObject boost3;
	public GameObject pausebtn;
	public GameObject race;
	public GameObject break1;
	public GameObject boost_img;
	public GameObject boost_btn;
	/// <summary>
	/// Static, so it is shared by BoostBtn and every GamePlay instance. It keeps its value across
	/// scene loads, so Start clears it for each new race.
	/// </summary>
	public static bool isBoost;
	public GameObject BoostImage;

	
	void Start ()
	{
		isBoost = false;
		// Each of these objects is null-checked, so a scene may leave any of them unassigned.
		if (cam!=null) 
		{
			cam.SetActive(false);
		}
		if (rcccam!=null) 
		{
			rcccam.SetActive(true);
		}
		if(boost1!=null)
		{
			boost1.SetActive(false);
		}
		if(boost2!=null)
		{
			boost2.SetActive(false);
		}
		if(boost3!=null)
		{
			boost3.SetActive(false);
		}
		
		#region Sounds
		// Sound_Val from the menu sets the global volume here, while Music_Val only switches the
		// persistent musicController object on or off.
		if (Cyvoro_Main_Menu.Sound_Val==1) 
		{
			AudioListener.volume = 1;
		}
		else if (Cyvoro_Main_Menu.Sound_Val==0) 
		{
			AudioListener.volume = 0;
			
		}
		if (Cyvoro_Main_Menu.Music_Val==1) 
		{
			FindObjectOfType<musicController>().gameObject.SetActive(true);
		}
		else if (Cyvoro_Main_Menu.Music_Val==0) 
		{
			FindObjectOfType<musicController>().gameObject.SetActive(false);
			
		}
		#endregion

		

		AdsManager.Instance.HideBanner();
		
	}
	void Update ()
	{

		// Applied every frame, so torque follows isBoost as BoostBtn changes it: 10000 while
		// boosting, 1700 otherwise.
		if(isBoost)
		{
			if(BoostImage != null)
			{
				BoostImage.SetActive(true);
			}
			if(transform.GetComponent<RCCCarControllerV2>()!= null)
			{
				transform.GetComponent<RCCCarControllerV2>().engineTorque =10000;
			}
		}
		if(!isBoost)
		{
			if(BoostImage != null)
			{
				BoostImage.SetActive(false);
			}
			if(transform.GetComponent<RCCCarControllerV2>()!= null)
			{
				transform.GetComponent<RCCCarControllerV2>().engineTorque =1700;
			}
		}
		// Update still runs while time is frozen, so this hides the HUD for any path that sets
		// timeScale to 0, including the fail trigger below, which does not hide it itself.
		if(Time.timeScale==0)
		{
			pausebtn.SetActive (false);
			race.SetActive (false);
			break1.SetActive (false);
			boost_img.SetActive (false);
			boost_btn.SetActive (false);
		}
	}

	public void rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}
	#region fail
	public void fail()
	{
		level_fail.SetActive (true);
		Time.timeScale = 0;
		pausebtn.SetActive (false);
		race.SetActive (false);
		break1.SetActive (false);
		boost_img.SetActive (false);
		boost_btn.SetActive (false);


		


	}
	#endregion

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="complete")
		{
			rcccam.SetActive(false);
			cam.SetActive(true);
			StartCoroutine(MYComp());
		}
		if(other.gameObject.tag=="fail")
		{
			level_fail.SetActive (true);
			Time.timeScale = 0;
		}
		if(other.gameObject.tag=="fail")
		{
			level_fail.SetActive (true);
			Time.timeScale = 0;
		}
		// NitroOn and NitroOff zones show and hide the boost1-3 objects that Start hides.
		if(other.gameObject.tag=="NitroOn")
		{
			if(boost1!=null)
			{
				boost1.SetActive(true);
			}
			if(boost2!=null)
			{
				boost2.SetActive(true);
			}
			if(boost3!=null)
			{
				boost3.SetActive(true);
			}
		}
		if(other.gameObject.tag=="NitroOff")
		{
			if(boost1!=null)
			{
				boost1.SetActive(false);
			}
			if(boost2!=null)
			{
				boost2.SetActive(false);
			}
			if(boost3!=null)
			{
				boost3.SetActive(false);
			}
		}



	}
	#region restart
	public void restart()
	{
		
		// Time.timeScale is global and survives a scene load, so it is reset to 1 here, in menu
		// and in next, or the new scene would start frozen.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		AdsManager.Instance.HideBanner();
	}
	#endregion
	
	#region menu
	public void menu()
	{
		
		Application.LoadLevel (0);
		Time.timeScale = 1;
		// Clearing afterGarage makes the menu open on its main panel instead of the first level
		// page.
		car_selection1.afterGarage = false;
		
	}
	#endregion
	#region pause
	public void pause()
	{
		Pause_panel.SetActive(true);
		Time.timeScale = 0;
		pausebtn.SetActive (false);
		race.SetActive (false);
		break1.SetActive (false);
		boost_img.SetActive (false);
		boost_btn.SetActive (false);
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0)
		{
			AdsManager.Instance.ShowUnityHeyzappApplovzzzin();
			AdsManager.Instance.ShowBannerAtTop();
		}
	}
	#endregion
	#region resume
	public void resume()
	{
		Pause_panel.SetActive(false);
		Time.timeScale = 1;
		pausebtn.SetActive (true);
		race.SetActive (true);
		break1.SetActive (true);
		boost_img.SetActive (true);
		boost_btn.SetActive (true);
		AdsManager.Instance.HideBanner();
	}
	#endregion
	#region next
	public void next()
	{
		
		// Level 10 is the last, so it returns to the menu; otherwise levelNo goes up and scene 2
		// loads again, e.g. 4 becomes 5.
		if (Cyvoro_Main_Menu.levelNo==10)
		{
			Application.LoadLevel (0);
			Time.timeScale = 1;
			car_selection1.afterGarage = false;
		}
		else
		{
			Cyvoro_Main_Menu.levelNo++;
			Application.LoadLevel (2);
			Time.timeScale = 1;
		}
	}
	#endregion

	IEnumerator MYComp()
	{
		// The wait uses scaled time, so pausing during it delays the completion panel.
		yield return new WaitForSeconds(2f);

		Level_complete.SetActive(true);
		Time.timeScale = 0;
		pausebtn.SetActive (false);
		race.SetActive (false);
		break1.SetActive (false);
		boost_img.SetActive (false);
		boost_btn.SetActive (false);

		if (PlayerPrefs.GetInt ("Removeads", 0) == 0)
		{
			AdsManager.Instance.ShowUnityHeyzappApplovzzzin();
		}
	}



	
}
