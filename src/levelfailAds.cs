using UnityEngine;
using UnityEngine.Advertisements;

public class levelfailAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable ()
	{
		// Ads show each time this panel is enabled, unless the "Removeads" preference is nonzero.
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {			
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowUnityAddAndHeyzapp ();
		}

	}

	void OnDisable ()
	{
		AdsManager.Instance.HideBanner();
	}
}
