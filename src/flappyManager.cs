/*
 * Runs the flappy scene. It spawns track segments ahead of the dragon in a repeating st1, st2,
 * st3, st4 order and handles the pause, resume and home buttons. It also plays sounds for other
 * scripts through the static ins. The bird reads pauseFlag and stops moving while it is set. The
 * saved sound preference gates every audio call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class flappyManager : MonoBehaviour {
	public static flappyManager ins;
	public GameObject pauseBox;
	public GameObject dragon;
	public static bool pauseFlag;
	public GameObject st1,st2,st3,st4;
	/// <summary>
	/// Counts spawned segments; segment n is placed at x = 200 + 200n.
	/// </summary>
	private int fact;
	private bool genOnce;
	private int alterGen;
	private bool kinematic;
	public AudioSource audiBG,audiOther,audiCoin;
	public AudioClip button,blast,coin;
	void Start () {
		
		pauseFlag = false;
		ins = this;
		if (PlayerPrefs.GetInt ("sound") == 0) {
			audiBG.enabled = false;
			audiOther.enabled = false;
			audiCoin.enabled = false;
		}
		Android_Unity_Ads.ChaPing_Id = 11;
		Android_Unity_Ads.ChaPingShow();
	}
	void Update(){
		// A segment spawns inside the window from 20+200·fact to 30+200·fact, and genOnce blocks
		// repeat spawns in that window. Example: with fact 0, passing x 20–30 creates st1 at x 200
		// and fact becomes 1.
		if (dragon.transform.position.x > (20 + (200 * fact))) {
			if (dragon.transform.position.x < (30 + (200 * fact)) && !genOnce) {
				genOnce = true;
				if (alterGen == 0) {
					Instantiate (st1, new Vector3 (200 + (200 * fact), 0, 0), Quaternion.identity);
					fact++;
					alterGen = 1;
				} else if (alterGen == 1) {
					Instantiate (st2, new Vector3 (200 + (200 * fact), 0, 0), Quaternion.identity);
					fact++;
					alterGen = 2;
				} else if (alterGen == 2) {
					Instantiate (st3, new Vector3 (200 + (200 * fact), 0, 0), Quaternion.identity);
					fact++;
					alterGen = 3;
				} else if (alterGen == 3) {
					Instantiate (st4, new Vector3 (200 + (200 * fact), 0, 0), Quaternion.identity);
					fact++;
					alterGen = 0;
				}

			}
		}
		// With fact 1 this window is x 35–45; clearing genOnce here re-arms spawning for the next
		// window at 220–230.
		if (dragon.transform.position.x > (35 + (200 * (fact - 1)))) {
			if (dragon.transform.position.x < (45 + (200 * (fact - 1))) && genOnce) {
				genOnce = false;
			}
		}
	}
	public void Home()
	{
			SceneManager.LoadScene ("HomePage");
		ButtonSound ();
	}
	public void pause(){
		if(!flappyBird.endFlag){
		pauseFlag = true;
		pauseBox.SetActive (true);
		// Remembers the rigidbody's kinematic state so play can restore it; before the first tap
		// it is still kinematic.
		kinematic = dragon.GetComponent<Rigidbody> ().isKinematic;
		dragon.GetComponent<Rigidbody> ().isKinematic = true;
		ButtonSound ();
			if (PlayerPrefs.GetInt ("sound") == 1) {
				audiBG.enabled = false;
				audiOther.enabled = false;
				audiCoin.enabled = false;
			}
			Android_Unity_Ads.ChaPing_Id = 6;
			Android_Unity_Ads.ChaPingShow();

		}
	}

	public void play(){
		pauseFlag = false;
		pauseBox.SetActive (false);
		dragon.GetComponent<Rigidbody> ().isKinematic = kinematic;
		ButtonSound ();
		if (PlayerPrefs.GetInt ("sound") == 1) {
			audiBG.enabled = true;
			audiOther.enabled = true;
			audiCoin.enabled = true;
		}
	}
	public void ButtonSound(){
		if (PlayerPrefs.GetInt ("sound") == 1) {
			audiOther.clip = button;
			audiOther.Play ();
		}
	}
	public void BlastSound(){
		if (PlayerPrefs.GetInt ("sound") == 1) {
			audiOther.clip = blast;
			audiOther.Play ();
		}
	}
	public void CoinSound(){
		if (PlayerPrefs.GetInt ("sound") == 1) {
			audiCoin.clip = coin;
			audiCoin.Play ();
		}
	}
	// video reward coin
	public void watchVideoClick(){
		print ("Call Your Reward Ads");
	}
}
