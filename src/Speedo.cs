using UnityEngine;
using UnityEngine.UI;

public class Speedo : MonoBehaviour {
	public Text myspeed;
	public Image barsImg;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		myspeed.text = transform.GetComponent<RCCCarControllerV2>().speed.ToString("0");
		// A speed of 260 fills the bar; for example 130 gives 0.5, and the fill amount is clamped
		// to 0..1.
		barsImg.fillAmount = ((transform.GetComponent<RCCCarControllerV2>().speed)/260f);
	}
}
