/*
 * Runs the home screen. On first launch it seeds 300 coins and turns sound on, and it mutes this
 * screen's audio when sound is off. Its buttons route to scenes or external URLs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class homeManager : MonoBehaviour {
	public string privacyUrl;
	public string moreGameUrl;
	void Start()
	{
		// Set Coin For first Time

		if (PlayerPrefs.GetInt ("state") == 0) {
			PlayerPrefs.SetInt ("coin", 300);
			PlayerPrefs.SetInt ("state", 1);
		}
		if (PlayerPrefs.GetInt ("soundPlayOnStart") == 0) {
			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.SetInt ("soundPlayOnStart", 1);
		}
		if (PlayerPrefs.GetInt ("sound") == 0) {
			GetComponent<AudioSource>().enabled = false;
		}
		Android_Unity_Ads.ChaPing_Id = 8;
		Android_Unity_Ads.ChaPingShow();
	}
	// level Select
	public void Play ()
	{
		SceneManager.LoadScene ("ModePage");
	}
	public void FlappyPlay()
	{
		print ("inter : ");
		SceneManager.LoadScene ("SlipAway");
	}
	//Menu Items
	public void Exit()
	{
		Application.Quit ();
	}

	public void setting()
	{
		SceneManager.LoadScene ("ExitPage");
	}
	//More web access Items
	public void More()
	{
		Application.OpenURL (moreGameUrl);
	}

	public void PrivacyPolicy ()
	{
		Application.OpenURL (privacyUrl);
	}

	public void About()
	{
		SceneManager.LoadScene ("AboutPage");
	}
		public void FbLogin()
		{
		}
	}
