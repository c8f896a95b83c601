/*
 * Each frame, reads the static car_selection1.carselect and shows the matching car and camera
 * (choice 1 to 3) while hiding the other two. Any other value, including the default 0, leaves all
 * six objects as they are. The cameras may be left unassigned, but all three cars must be set.
 */
using UnityEngine;
using UnityEngine.UI;

public class car_active : MonoBehaviour {

	public GameObject cr1;
	public GameObject cr2;
	public GameObject cr3;
    public GameObject cam1, cam2,cam3;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        // Checked in every Update, so a change to carselect takes effect on the next frame.
        if (car_selection1.carselect == 1)
        {
            cr1.SetActive(true);
            cr2.SetActive(false);
            cr3.SetActive(false);
            if(cam1 != null)  cam1.SetActive(true);
            if (cam2 != null) cam2.SetActive(false);
            if (cam3 != null) cam3.SetActive(false);

        }
        if (car_selection1.carselect == 2)
        {
            cr1.SetActive(false);
            cr2.SetActive(true);
            cr3.SetActive(false);
            if (cam1 != null) cam1.SetActive(false);
            if (cam2 != null) cam2.SetActive(true);
            if(cam3 != null)  cam3.SetActive(false);
        }
        if (car_selection1.carselect == 3)
        {
            cr1.SetActive(false);
            cr2.SetActive(false);
            cr3.SetActive(true);
            if (cam1 != null) cam1.SetActive(false);
            if (cam2 != null) cam2.SetActive(false);
            if(cam3 != null)  cam3.SetActive(true);
        }
    }
}
