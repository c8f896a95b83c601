/*
 * Decides a race by the order in which cars enter this trigger. If the first opponent arrives
 * before the player, the race fails. If the player arrives first, a coroutine shows the completion
 * panel two seconds later and then freezes time. OnTriggerEnter updates the opponent count and the
 * passed flag that both branches read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Race_Manager3 : MonoBehaviour
{
    /// <summary>
    /// Counts opponent entries. Only the exact value 1 leads to any outcome, so the second and
    /// later opponents are ignored.
    /// </summary>
    int OppCounter;
    bool playerPassed = false;
    public GameObject level_Fail;
    public GameObject level_complete;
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
            // The first opponent decides the result: the race fails if the player has not arrived
            // yet, and otherwise that opponent is only hidden.
            if (OppCounter == 1)
            {
                if (!playerPassed)
                {
                    Debug.Log("race failed.....");
                    Debug.Log("Player eliminated  .....");
                    level_Fail.SetActive(true);
                    // A timeScale of 0 stops physics and scaled-time updates while the fail panel
                    // is shown.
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
            // A count of 1 means an opponent got here first. A count of 0, or of 2 and above,
            // takes the else branch and counts as a pass.
            if (OppCounter == 1)
            {
                Debug.Log("race failed.....");
                Debug.Log("Player eliminated  .....");
                level_Fail.SetActive(true);
                Time.timeScale = 0;
            }
            else
            {
                // This is set before the delay, so an opponent that enters during the two seconds
                // is hidden and does not fail the race.
                playerPassed = true;
                StartCoroutine(MYCom());
            }

        }
    }//end ontriggerEnter

    IEnumerator MYCom()
    {
        // WaitForSeconds runs on scaled time, so this wait finishes only while timeScale is above
        // 0.
        yield return new WaitForSeconds(2);
        level_complete.SetActive(true);
        Time.timeScale = 0;
    }
}
