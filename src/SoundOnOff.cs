/*
 * Pauses all audio while this object is active and resumes it when the object is disabled.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	void OnEnable () {
	
		AudioListener.pause = true;
	}
	void OnDisable () {
		AudioListener.pause = false;
	
	}
	
}
