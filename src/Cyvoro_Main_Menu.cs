/*
 * Runs the main menu scene: it applies the audio choices to the toggle icons, switches between the
 * main, settings, quit and three level-selection panels, and records the chosen level. Sound_Val,
 * Music_Val and levelNo are static, so they outlive this scene and are read by GamePlay in the
 * race scene, where levelNo also drives GamePlay.next. The quit panel is reached either by the
 * Escape key in Update or by the quit button, and both flip quitbool so one press opens it and the
 * next closes it. Unless the Removeads pref is nonzero, opening the menu, the Escape quit panel or
 * a race also calls AdsManager.
 */
using UnityEngine;
public class Cyvoro_Main_Menu : MonoBehaviour
{
    /// <summary>
    /// 1 means on and 0 means off; Start never changes Sound_Val, so it keeps its last value each
    /// time the menu loads.
    /// </summary>
    public static int Sound_Val = 1;
    public static int Music_Val = 1;
    public GameObject loading;
    public GameObject Main_menu;
    public GameObject soundON;
    public GameObject soundOFF;
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject quitshow;
	public GameObject setting;
	public bool quitbool;
	public GameObject selection;
	public GameObject selection1;
	public GameObject selection2;
	public static int levelNo;
 
	void Start ()
	{
		
		// Music_Val is recomputed from car_selection1.Music_Bool on every menu load, so the static
		// default is overwritten and the bool is what carries the setting.
		if (!car_selection1.Music_Bool) 
		{
			Music_Val = 0;
		}
		else if(car_selection1.Music_Bool)
		{
			Music_Val = 1;
		}

		// Coming back from the garage skips the main panel and opens the first level page; Update
		// also ignores Escape while this flag is set.
		if (car_selection1.afterGarage)
		{
			selection.SetActive (true);
			Main_menu.SetActive (false);
		}
		
		// In the menu the music setting mutes the whole AudioListener, not just music; in the race
		// scene GamePlay instead switches the musicController object.
		if(Music_Val == 1)
		{
			AudioListener.volume = 1;
			musicON.SetActive(true);
			musicOFF.SetActive(false);
		}
		if(Music_Val == 0)
		{
			AudioListener.volume = 0;
			musicON.SetActive(false);
			musicOFF.SetActive(true);
		}
		

		// Sound_Val only changes icons here; GamePlay.Start is where it sets AudioListener.volume.
		if(Sound_Val == 0)
		{
			soundON.SetActive(false);
			soundOFF.SetActive(true);
		}
		if(Sound_Val == 1)
		{
			soundON.SetActive(true);
			soundOFF.SetActive(false);
			
		}
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
         AdsManager.Instance.ShowBannerAtTop();
        }
	}
	void Update ()
	{
        // Escape is ignored while the settings panel is open; the first press opens the quit panel
        // and shows an ad, the second closes it without one.
        if (Input.GetKeyDown(KeyCode.Escape) && !car_selection1.afterGarage && !setting.activeSelf)
		{
            if (!quitbool)
            {
                quitshow.SetActive(true);
                Main_menu.SetActive(false);
                quitbool = true;
                if (PlayerPrefs.GetInt("Removeads", 0) == 0)
                {
                    AdsManager.Instance.ShowAppLovin();
                }
            }
            else if (quitbool)
            {
                quitshow.SetActive(false);
                Main_menu.SetActive(true);
                quitbool = false;
            }
		}
	}

	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		GetComponent<AudioSource>().Play();
	}
	public void rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}

	public void likeus()
	{
		Application.OpenURL("https://www.facebook.com/example-studio/");
	}
	
	#region back
	public void back()
	{
		setting.SetActive (false);
		Main_menu.SetActive (true);
		GetComponent<AudioSource>().Play();
	}
	#endregion

	/// <summary>
	/// The four arrow handlers page between selection, selection1 and selection2, each showing one
	/// page and hiding its neighbour; the level handlers below place levels 1-4, 5-8 and 9-10 on
	/// those pages.
	/// </summary>
	public void rightarrow()
	{
		selection.SetActive (false);
		selection1.SetActive (true);
	}
	public void rightarrow1()
	{
		selection1.SetActive (false);
		selection2.SetActive (true);
	}
	public void leftarrow1()
	{
		selection1.SetActive (true);
		selection2.SetActive (false);
	}
	public void leftarrow()
	{
		selection.SetActive (true);
		selection1.SetActive (false);
	}

    #region SoundControl
    /// <summary>
    /// Named after the icon that is pressed: pressing the "on" icon swaps to the "off" icon and
    /// stores 0, and soundof does the reverse.
    /// </summary>
    public void soundon()
    {
        soundOFF.SetActive(true);
        soundON.SetActive(false);
        Sound_Val = 0;

    }

    public void soundof()
    {
        soundON.SetActive(true);
        soundOFF.SetActive(false);
        Sound_Val = 1;

    }
    #endregion
    #region MusicControl
    /// <summary>
    /// Same naming as soundon; here the change also takes effect at once through
    /// AudioListener.volume.
    /// </summary>
    public void musicon()
    {
		musicOFF.SetActive(true);
        musicON.SetActive(false);
        Music_Val = 0;
        AudioListener.volume = 0;

    }

    public void musicoff()
    {
        musicON.SetActive(true);
        musicOFF.SetActive(false);
        Music_Val = 1;
        AudioListener.volume = 1;

    }
	#endregion
   #region quitbutton
    public void quit()
    {
        if (!quitbool)
        {
			quitshow.SetActive(true);
			Main_menu.SetActive (false);
            quitbool= true;
            
        }
		else if (quitbool)
        {
            quitshow.SetActive(false);
			Main_menu.SetActive (true);
            quitbool = false;
            
        }
    }

    public void quityes()
    {

        Application.Quit();


    }

    public void quitno()
    {
        quitshow.SetActive(false);
		Main_menu.SetActive (true);
        quitbool = false;

    }
    #endregion
	#region play
    /// <summary>
    /// Main_menu is hidden before scene 1 loads; shop below loads the same scene without the ad
    /// call.
    /// </summary>
    public void play()
    {
	
		Main_menu.SetActive (false);
        Application.LoadLevel(1);
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
	#endregion
	#region setting
	public void seting()
	{
		Main_menu.SetActive (false);
		setting.SetActive (true);
	}
	#endregion
	/// <summary>
	/// Each level handler hides the page holding its button, shows the loading panel and stores
	/// levelNo; no scene is loaded here. Example: level_6 hides selection1 and sets levelNo to 6,
	/// so GamePlay.next later moves to 7.
	/// </summary>
	public void level_1()
	{
		loading.SetActive (true);
		selection.SetActive (false);
		levelNo = 1;
	}
	public void level_2()
	{
		loading.SetActive (true);
		selection.SetActive (false);
		levelNo = 2;
	}
	public void level_3()
	{
		loading.SetActive (true);
		selection.SetActive (false);
		levelNo = 3;
	}
	public void level_4()
	{
		loading.SetActive (true);
		selection.SetActive (false);
		levelNo = 4;
	}
	public void level_5()
	{
		loading.SetActive (true);
		selection1.SetActive (false);
		levelNo = 5;
	}
	public void level_6()
	{
		loading.SetActive (true);
		selection1.SetActive (false);
		levelNo = 6;
	}
	public void level_7()
	{
		loading.SetActive (true);
		selection1.SetActive (false);
		levelNo = 7;
	}
	public void level_8()
	{
		loading.SetActive (true);
		selection1.SetActive (false);
		levelNo = 8;
	}
	public void level_9()
	{
		loading.SetActive (true);
		selection2.SetActive (false);
		levelNo = 9;
	}
	public void level_10()
	{
		loading.SetActive (true);
		selection2.SetActive (false);
		levelNo = 10;
	}


	#region Shop
    public void shop()
    {
        Main_menu.SetActive(false);
        Application.LoadLevel(1);
        
        
    }
	#endregion
}
