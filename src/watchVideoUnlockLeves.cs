/*
 * Shows which level a rewarded video unlocks next, using the saved "levels" count, the same key
 * LevelUnlockImages reads. Start treats a missing key, read as 0, as 1; a finished video adds one
 * and redraws the buttons, while skipped or failed views change nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class watchVideoUnlockLeves : MonoBehaviour {

	// Use this for initialization
	public GameObject[] videoButtons;
	void Start () {
		if (PlayerPrefs.GetInt ("levels") == 0) 
		{
			PlayerPrefs.SetInt ("levels", 1);
		}

		// With levels at 3, button 2 is shown, buttons 3 and up are hidden, and the parents of
		// buttons 0 and 1 are hidden.
		for (int i = 0; i < videoButtons.Length; i++) {

			if (PlayerPrefs.GetInt ("levels") - 1 == i) {
				videoButtons [i].SetActive (true);
			} else if (PlayerPrefs.GetInt ("levels") - 1 < i) {
				videoButtons [i].SetActive (false);
			} else {
				videoButtons [i].transform.parent.gameObject.SetActive (false);
			}
		}
	}
	public void watchVideo()
	{
		// When no ad is ready, nothing is shown and nothing changes.
		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show ("rewardedVideo", options);

		}
	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			
			
			PlayerPrefs.SetInt ("levels",
			                   PlayerPrefs.GetInt ("levels") + 1);

		        

			for (int i = 0; i < videoButtons.Length; i++) {
				
				if (PlayerPrefs.GetInt ("levels") - 1 == i) {
					videoButtons [i].SetActive (true);
				} else if (PlayerPrefs.GetInt ("levels") - 1 < i) {
					videoButtons [i].SetActive (false);
				} else {
					videoButtons [i].transform.parent.gameObject.SetActive (false);
				}
			}
			break;
		case ShowResult.Skipped:
		
			break;
		case ShowResult.Failed:
			break;
		}

	}

	// Update is called once per frame
	void Update () {
		// Logs the saved count every frame.
		print ("....." + PlayerPrefs.GetInt ("levels"));
	}
}
