/*
 * Runs a garage screen where the player browses three cars, buys cars 2 and 3 with coins stored in
 * PlayerPrefs, and records the choice in static fields. Start restores the unlock state from the
 * "car2" and "car3" keys and shows the panel for the current carselect. The arrow handlers page
 * between panels. The select and buy handlers set carselect and afterGarage and copy
 * Cyvoro_Main_Menu.Music_Val into Music_Bool. Static fields outlive scene loads, which is how
 * car_active later sees the chosen car.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
public class car_selection1 : MonoBehaviour {

    public GameObject carselection1;
	public GameObject carselection2;
	public GameObject carselection3;
    /// <summary>
    /// Chosen car, 1 to 3. It stays at 0 until a select handler runs, and 0 matches none of the
    /// panel branches in Start.
    /// </summary>
    public static int carselect;
    /// <summary>
    /// Cleared on every Start and set to true by each select handler, and by the buy handlers when
    /// the coin check passes.
    /// </summary>
    public static bool afterGarage;


    
  
    public Text coins;
    public GameObject img;
    public GameObject text;
	public GameObject buyimage;
	public GameObject buyCar2;
    public GameObject buyCar3;
   
    public GameObject text1;
    public GameObject buyimage1;

    public GameObject continuebtn1;
    public GameObject continuebtn2;
    /// <summary>
    /// Follows Music_Val: 1 gives true, 0 gives false, and any other value leaves the previous
    /// state.
    /// </summary>
    public static bool Music_Bool = true;

    // Use this for initialization
    void Start () {
        if (Cyvoro_Main_Menu.Music_Val==1)
        {
            Music_Bool = true;
        }
        else if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;
        }
        afterGarage = false;
        // Both continue buttons start hidden and reappear only for a car already stored as
        // unlocked.
        continuebtn1.SetActive(false);
        continuebtn2.SetActive(false);
        // An unlocked car2 hides the price text and buy images and shows its continue button. The
        // car3 check below hides the same shared objects and shows its own button.
        if (PlayerPrefs.GetString("car2") == "unlock")
        {

            text.SetActive(false);
            buyimage.SetActive(false);

            text1.SetActive(false);
            buyimage1.SetActive(false);
            continuebtn1.SetActive(true);

            buyCar2.SetActive(false);

        }
		if (PlayerPrefs.GetString("car3") == "unlock")
        {
            text.SetActive(false);
            buyimage.SetActive(false);

            text1.SetActive(false);
            buyimage1.SetActive(false);
            continuebtn2.SetActive(true);

            buyCar3.SetActive(false);

        }
		
        // Opens on the panel of the last chosen car. With carselect still 0, the panels stay as
        // placed in the scene.
        if (carselect == 1)
        {
            carselection1.SetActive(true);
            carselection2.SetActive(false);
            carselection3.SetActive(false);
        }
        else if (carselect== 2)
        {
            carselection1.SetActive(false);
            carselection2.SetActive(true);
            carselection3.SetActive(false);
        }

        else if (carselect == 3)
        {
            carselection1.SetActive(false);
            carselection2.SetActive(false);
            carselection3.SetActive(true);
        }
    }//end start
	
	// Update is called once per frame
	void Update ()
    {
        // Reads the balance every frame, so a purchase shows up immediately.
        coins.text = PlayerPrefs.GetInt("coins").ToString();
    }//end update

    public void back()
    {
        SceneManager.LoadScene(0);
      
    }
    /// <summary>
    /// Each page turn hides img, which clears the not-enough-coins notice set by select_car2 or
    /// select_car3.
    /// </summary>
    public void rightarrow()
    {
        carselection1.SetActive(false);
        carselection2.SetActive(true);
        img.SetActive(false);
    }
    public void rightarrow1()
    {
        carselection2.SetActive(false);
        carselection3.SetActive(true);
        img.SetActive(false);
    }
    public void leftarrow1()
    {
        carselection2.SetActive(true);
        carselection3.SetActive(false);
        img.SetActive(false);
    }
    public void leftarrow()
    {
        carselection1.SetActive(true);
        carselection2.SetActive(false);
        img.SetActive(false);
    }
    public void continue1()
    {
        SceneManager.LoadScene("main_menu");
     
    }
    ///////////////car select button 
    public void select_car1()
    {
        carselect = 1;
        afterGarage = true;
        // LoadScene completes on the next frame, so the Music_Bool lines below still run in this
        // scene.
        SceneManager.LoadScene("main_menu");
        if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;

        }
        else if (Cyvoro_Main_Menu.Music_Val == 1)
        {
            Music_Bool = true;
        }

    }

    public void select_car22()
    {
        carselect = 2;
        afterGarage = true;
        SceneManager.LoadScene("main_menu");
        if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;

        }
        else if (Cyvoro_Main_Menu.Music_Val == 1)
        {
            Music_Bool = true;
        }
    }

   public void select_car33()
   {
       carselect = 3;
        afterGarage = true;
        SceneManager.LoadScene("main_menu");
        if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;

        }
        else if (Cyvoro_Main_Menu.Music_Val == 1)
        {
            Music_Bool = true;
        }
    }
    public void select_car2()
    {

        
        // Price 15000. With 18000 coins, a first purchase leaves 3000 and stores car2 as unlocked.
        // With 12000 coins, only the img notice is shown.
        if (PlayerPrefs.GetInt("coins") >= 15000)
        {
            // An already unlocked car2 is selected without charging again, but the balance must
            // still be at least 15000 to reach this branch.
            if (PlayerPrefs.GetString("car2") != "unlock")
            {

                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 15000);
                PlayerPrefs.SetString("car2", "unlock");

                text.SetActive(false);
                buyimage.SetActive(false);

                text1.SetActive(false);
                buyimage1.SetActive(false);

                continuebtn1.SetActive(true);
                continuebtn2.SetActive(false);
                // Unlike select_car1, this handler stays in the garage and does not load a scene.
                buyCar2.SetActive(false);
                carselect = 2;
                afterGarage = true;
            }
            else
            {
                text.SetActive(false);
                buyimage.SetActive(false);

                text1.SetActive(false);
                buyimage1.SetActive(false);

                carselect = 2;
                afterGarage = true;
            }
        }
        else
        {
            img.SetActive(true);
        }
        if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;

        }
        else if (Cyvoro_Main_Menu.Music_Val == 1)
        {
            Music_Bool = true;
        }

    }
    public void select_car3()
    {

        // Price 20000, following the same steps as select_car2. For example, 25000 coins becomes
        // 5000 and car3 is stored as unlocked.
        if (PlayerPrefs.GetInt("coins") >= 20000)
        {
            if (PlayerPrefs.GetString("car3") != "unlock")
            {

                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 20000);
                PlayerPrefs.SetString("car3", "unlock");

                text.SetActive(false);
                buyimage.SetActive(false);

                text1.SetActive(false);
                buyimage1.SetActive(false);

                continuebtn1.SetActive(false);
                continuebtn2.SetActive(true);
                buyCar3.SetActive(false);
                carselect = 3;
                afterGarage = true;
            }
            else
            {
                text.SetActive(false);
                buyimage.SetActive(false);

                text1.SetActive(false);
                buyimage1.SetActive(false);

                carselect = 3;
                afterGarage = true;
            }
        }
        else
        {
            img.SetActive(true);
        }
        if (Cyvoro_Main_Menu.Music_Val == 0)
        {
            Music_Bool = false;

        }
        else if (Cyvoro_Main_Menu.Music_Val == 1)
        {
            Music_Bool = true;
        }

    }

}
