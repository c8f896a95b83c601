using UnityEngine;
using UnityEngine.UI;

public class Loading1 : MonoBehaviour {

	public Slider loading;

	// Use this for initialization
	void Start () 
	{
		// The slider moves by timeScale * 0.8 per frame, so at 0 it would never move. From 0 it
		// reaches 99 in about 124 frames.
		Time.timeScale = 1;
		loading.value = loading.minValue;
	}
	
	// Update is called once per frame
	void Update () 
	{
		loading.value += Time.timeScale * 0.8f;
		if (loading.value >= 99)
		{
			Application.LoadLevel (2);
		}
	}
}
