using UnityEngine;
using UnityEngine.UI;

public class car_rotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Spins 0.7 degrees per frame around Y, so the speed depends on frame rate.
		transform.Rotate(0, 0.7f,0);
		
	}
}
