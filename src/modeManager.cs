/*
 * Shows the coin total and how many 50-coin plays it covers, then routes the buttons; the flappy
 * mode opens only with at least 50 coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class modeManager : MonoBehaviour {
	public GameObject coinShow;
	public GameObject status;
	void Start () {
		coinShow.GetComponent<Text> ().text = PlayerPrefs.GetInt ("coin").ToString ();
		// Integer division, so 175 coins show as 3.
		status.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("coin") / 50).ToString ();
		if (PlayerPrefs.GetInt ("sound") == 0) {
			GetComponent<AudioSource>().enabled = false;
		}
		Android_Unity_Ads.ChaPing_Id = 10;
		Android_Unity_Ads.ChaPingShow();
	}
	public void mode1()
	{
		SceneManager.LoadScene ("LevelPage");
	}
	public void mode2()
	{
		if (PlayerPrefs.GetInt ("coin") >= 50) {
			SceneManager.LoadScene ("Flappy");
		}
	}
	public void back()
	{
		SceneManager.LoadScene ("HomePage");
	}

	public void onBuyClick(){
		// Stores 2 in buyPref before opening the store, where gameManager stores 1.
		PlayerPrefs.SetInt ("buyPref",2);
		SceneManager.LoadScene ("DrStorePage");
	}
}
