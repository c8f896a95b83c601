/*
 * When this object enters a trigger tagged checkpoint1, compares the currentWaypoint index of
 * three AI cars and logs whichever is strictly behind both of the others. Ties give no result.
 * With aaa 3, bbb 5 and ccc 5, only aaa is logged. With aaa 4, bbb 2 and ccc 2, nothing is logged.
 */
using UnityEngine;

public class destroy_opo_carplayer : MonoBehaviour {
    /// <summary>
    /// All three must be assigned, since each comparison reads every one of them.
    /// </summary>
    public RCCAICarController aaa;
    public RCCAICarController bbb;
    public RCCAICarController ccc;
    public GameObject car3;
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "checkpoint1")
        {
            if (aaa.GetComponent<RCCAICarController>().currentWaypoint < bbb.GetComponent<RCCAICarController>().currentWaypoint && aaa.GetComponent<RCCAICarController>().currentWaypoint < ccc.GetComponent<RCCAICarController>().currentWaypoint)
            {
                Debug.Log("aaa car destroy");
            }
            if (bbb.GetComponent<RCCAICarController>().currentWaypoint < aaa.GetComponent<RCCAICarController>().currentWaypoint && bbb.GetComponent<RCCAICarController>().currentWaypoint < ccc.GetComponent<RCCAICarController>().currentWaypoint)
            {
                Debug.Log("car B destroy");
            }
            if(ccc.GetComponent<RCCAICarController>().currentWaypoint < bbb.GetComponent<RCCAICarController>().currentWaypoint && ccc.GetComponent<RCCAICarController>().currentWaypoint < aaa.GetComponent<RCCAICarController>().currentWaypoint)
            {
               
                Debug.Log("car c destory");
            }
        }
    }
}
