using UnityEngine;

public class destroy_opponent : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Static, so one flag is shared by every instance and persists across scenes.
    /// </summary>
    public static bool oppobool1;
    public void OnTriggerEnter(Collider other)
    {
        // A "cube1" trigger sets the flag and "cube2" clears it; whichever was touched last wins.
        if (other.gameObject.tag == "cube1")
        {
            oppobool1 = true;
        }
        if (other.gameObject.tag == "cube2")
        {
            oppobool1 = false;
        }
    }
}
