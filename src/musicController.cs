/*
 * Keeps one music object alive across scenes, lowering its volume to 0.1 while the scene named
 * "game play" is loaded and restoring 1 elsewhere.
 */
using UnityEngine;

public class musicController : MonoBehaviour {

private static musicController _instance;


	// Use this for initialization
	void Awake () {

        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if(this!=_instance)
        {
            // A second copy, such as one created when the scene holding it loads again, destroys
            // its whole GameObject.
            Destroy(this.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (Application.loadedLevelName == "game play")
        {
            _instance.GetComponent<AudioSource>().volume = 0.1f;
        }
        else
        {
            _instance.GetComponent<AudioSource>().volume = 1f;
        }
	}
}
