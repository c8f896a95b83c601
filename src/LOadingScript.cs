using UnityEngine;
using System.Collections;


public class LOadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(MyLoading());
		AdsManager.Instance.HideBanner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator MyLoading()
	{
		// WaitForSeconds uses scaled time, so scene 2 loads 5 s later only if timeScale is above
		// 0.
		yield return new WaitForSeconds(5);
		Application.LoadLevel(2	);
	}
}
