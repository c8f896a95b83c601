using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockImages : MonoBehaviour {

	int unlockedLevels;
	public GameObject[] Levels;

	// Use this for initialization
	void Start () 
	{
		unlockedLevels = PlayerPrefs.GetInt ("levels");
		UnLock ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void UnLock ()
	{
		// Level 1 has no entry. A "levels" value of n enables entries 0 to n-2; for example, 4
		// enables the entries for levels 2–4.
		for (int i = 2; i <= unlockedLevels; i++) 
		{
			Levels [i - 2].GetComponent<Button> ().interactable = true;
		}
	}
}
