/*
 * On Start, reflects the saved "levels" count on this panel's lock icons. For a count n, locks 2
 * through n are turned off and lock n+1 is turned on, while locks above that keep whatever state
 * the scene gave them. Tracing a count of 3: locks 2 and 3 are hidden, lock 4 is shown, and 5 to
 * 10 are untouched. Only a count of 10 hides all nine.
 */
using UnityEngine;

public class level_image2 : MonoBehaviour {
	
	public GameObject LevelsPanel;
	/// <summary>
	/// Nine lock icons, for levels 2 to 10, all required because the count-of-1 branch sets each
	/// one. Level 1 has no lock.
	/// </summary>
	public GameObject Lockimage2;
	public GameObject Lockimage3;
	public GameObject Lockimage4;
	public GameObject Lockimage5;
	public GameObject Lockimage6;
	public GameObject Lockimage7;
	public GameObject Lockimage8;
	public GameObject Lockimage9;
	public GameObject Lockimage10;
	
	void Start (){
		// PlayerPrefs.GetInt gives 0 for a missing key. Like any count outside 1 to 10, that lands
		// in the final else, where only lock 2 is turned on.
		int levelavalible = PlayerPrefs.GetInt ("levels");
		
		// As on the other two panels, level 1 also locks icon 2.
		if(levelavalible == 1) {Lockimage2.SetActive(true);Lockimage3.SetActive(true);Lockimage4.SetActive(true);Lockimage5.SetActive(true);Lockimage6.SetActive(true);Lockimage7.SetActive(true);Lockimage8.SetActive(true);Lockimage9.SetActive(true);Lockimage10.SetActive(true);}
		
		else if (levelavalible == 2) {Lockimage2.SetActive(false);Lockimage3.SetActive(true);}
		
		else if(levelavalible == 3) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(true);}
		
		else if(levelavalible == 4) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(true);}
		
		else if(levelavalible == 5) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(true);}
		
		else if(levelavalible == 6) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(false);Lockimage7.SetActive(true);}
		
		else if(levelavalible == 7) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(false);Lockimage7.SetActive(false);Lockimage8.SetActive(true);}
		
		else if(levelavalible == 8) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(false);Lockimage7.SetActive(false);Lockimage8.SetActive(false);Lockimage9.SetActive(true);}
		
		else if(levelavalible == 9) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(false);Lockimage7.SetActive(false);Lockimage8.SetActive(false);Lockimage9.SetActive(false);Lockimage10.SetActive(true);}
		
		else if(levelavalible == 10) {Lockimage2.SetActive(false);Lockimage3.SetActive(false);Lockimage4.SetActive(false);Lockimage5.SetActive(false);Lockimage6.SetActive(false);Lockimage7.SetActive(false);Lockimage8.SetActive(false);Lockimage9.SetActive(false);Lockimage10.SetActive(false);}


		
		else{Lockimage2.SetActive(true);}
		
	}
	
	void Update () {
		
	}
	
	void Unlock (int unlockedLevels) {
		for(int i=2;i<=unlockedLevels;i++)
		{
			
		}
	}
	
	
}
