/*
 * Button handlers for a showroom that steps blue, red, white. Each next or previous press shows
 * the neighbouring car with its own pair of arrow buttons and hides the current car and its pair.
 * Blue has only a next handler and white only a previous one, so the carousel does not wrap
 * around.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class car_selection : MonoBehaviour {
	public GameObject bluecar;
	public GameObject redcar;
	public GameObject whitecar;
	public GameObject pbtnblue;
	public GameObject pbtnred;
	public GameObject pbtnwhite;
	public GameObject nbtnblue;
	public GameObject nbtnred;
	public GameObject nbtnwhite;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Next from blue lands on red.
	/// </summary>
	public void nbtnblueplayer()
	{
		bluecar.SetActive(false);
		redcar.SetActive(true);
		pbtnred.SetActive(true);
		nbtnred.SetActive(true);
		pbtnblue.SetActive(false);
		nbtnblue.SetActive(false);
	}
	public void nbtnredplayer()
	{
		redcar.SetActive(false);
		whitecar.SetActive(true);	
		pbtnwhite.SetActive(true);
		nbtnwhite.SetActive(true);
		pbtnred.SetActive(false);
		nbtnred.SetActive(false);
	}
	/// <summary>
	/// Previous from white returns to red.
	/// </summary>
	public void pbtnwhiteplayer()
	{
		redcar.SetActive(true);
		whitecar.SetActive(false);
		pbtnred.SetActive(true);
		nbtnred.SetActive(true);
		pbtnwhite.SetActive(false);
		nbtnwhite.SetActive(false);
	}
	public void pbtnredplayer()
	{
		bluecar.SetActive(true);
		redcar.SetActive(false);	
		pbtnred.SetActive(false);
		nbtnred.SetActive(false);
		pbtnblue.SetActive(true);
		nbtnblue.SetActive(true);
	}
}
