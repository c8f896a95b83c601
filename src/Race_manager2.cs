/*
 * Runs the same arrival-order check at a trigger, but the second opponent to enter is the one that
 * decides. If it arrives before the player, the race fails and the HUD objects are hidden;
 * otherwise it is deactivated. The player's entry only sets a flag, and no completion panel is
 * shown here.
 */
using UnityEngine;

public class Race_manager2 : MonoBehaviour
{
    /// <summary>
    /// Only the exact value 2 acts. The first opponent raises it to 1 and nothing happens, and the
    /// third and later opponents go past 2 and are ignored.
    /// </summary>
    int OppCounter;
    bool playerPassed = false;
    public GameObject level_Fail;
    public GameObject pausebtn;

    public GameObject race;
    public GameObject break1;
    public GameObject boost_img;
    public GameObject boost_btn;

    // Use this for initialization
    void Start()
    {
        OppCounter = 0;
        playerPassed = false;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "opponent")
        {
            OppCounter++;
            if (OppCounter == 2)
            {
                if (!playerPassed)
                {
                    Debug.Log("race failed.....");
                    Debug.Log("Player eliminated  .....");
                    level_Fail.SetActive(true);
                    Time.timeScale = 0;
                    race.SetActive(false);
                    break1.SetActive(false);
                    boost_img.SetActive(false);
                    boost_btn.SetActive(false);
                    pausebtn.SetActive(false);

                }
                else
                {
                    print(other.gameObject.name + "eliminated  .....");
                    other.gameObject.SetActive(false);
                }
            }

        }
        else if (other.gameObject.tag == "Player")
        {
            // If two opponents are already in, the player is third: the race fails and the same
            // HUD objects are hidden as in the opponent path.
            if (OppCounter == 2)
            {

                Debug.Log("race failed.....");
                Debug.Log("Player eliminated  .....");
                level_Fail.SetActive(true);
                Time.timeScale = 0;
                race.SetActive(false);
                break1.SetActive(false);
                boost_img.SetActive(false);
                boost_btn.SetActive(false);
                pausebtn.SetActive(false);
            }
            else
            {
                // With 0 or 1 opponents ahead, the player passes. This only sets the flag that the
                // opponent branch reads.
                playerPassed = true;
            }
        }
    }//end ontriggerEnter
}
