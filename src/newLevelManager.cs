/*
 * Builds the level map from OpenLevelNo. The first OpenLevelNo entries of gm get the unlocked
 * material and a BoxCollider so they can be clicked, and the rest stay locked. coinClicker marks
 * the next locked entry. Clicking it spends 50 coins to unlock that entry and raise OpenLevelNo,
 * or shows lessCoinDialog when coins are short.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class newLevelManager : MonoBehaviour {
	public GameObject cam;
	public GameObject lessCoinDialog;
	public GameObject backButton;
	public Material lockMat;
	public Material unlockMat;
	public AudioSource audi;
	public GameObject coinClicker;
	public GameObject[] gm;
	int levelNo;

	void Start () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			audi.enabled = false;
		}
		// An unsaved value reads 0, so the first level is opened.
		if (PlayerPrefs.GetInt ("OpenLevelNo") == 0) {
			PlayerPrefs.SetInt ("OpenLevelNo", 1);
		} else if (PlayerPrefs.GetInt ("OpenLevelNo") == 100) {
			PlayerPrefs.SetInt ("OpenLevelNo", 100);
		}
		if (PlayerPrefs.GetInt ("OpenLevelNo") < gm.Length) {
			// Index OpenLevelNo is the first locked entry, because every index below it is
			// unlocked.
			coinClicker.transform.position = gm[PlayerPrefs.GetInt ("OpenLevelNo")].transform.position;
		} else {
			coinClicker.SetActive (false);
		}
		levelNo = PlayerPrefs.GetInt ("OpenLevelNo");
		for (int j = 0; j < gm.Length; j++) {
			if (j < levelNo) {
				gm [j].GetComponent<Renderer> ().material = unlockMat;
				gm [j].AddComponent<BoxCollider> ();
			} else {
				gm [j].GetComponent<Renderer> ().material = lockMat;
			}	
		}
		if (PlayerPrefs.GetInt ("OpenLevelNo") > 3) {
			// From level 4 on, the camera jumps to the z of the highest open entry, capped at the
			// last one.
			cam.transform.position = new Vector3 (cam.transform.position.x, cam.transform.position.y, gm[Mathf.Min (PlayerPrefs.GetInt("OpenLevelNo"), gm.Length)-1].transform.position.z);
		}
		Android_Unity_Ads.ChaPing_Id = 1;
		Android_Unity_Ads.ChaPingShow();
	}
	public void back()
	{
		SceneManager.LoadScene ("ModePage");
	}
	public void watchVideo()
	{
		print ("Call Reward Ad Method");
	}

	public void backDialog()
	{
		//back dialog
		lessCoinDialog.SetActive (false);
		backButton.SetActive (true);
	}
	public void onCoinAskerClick()
	{
		if (PlayerPrefs.GetInt ("coin") < 50) {					
				lessCoinDialog.SetActive (true);
				backButton.SetActive(false);
		} else {
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 50);
			// Unlocks the entry at the current index before the count is raised, then moves
			// coinClicker to the next entry and parents it there.
			gm[PlayerPrefs.GetInt("OpenLevelNo")].GetComponent<Renderer> ().material = unlockMat;
			gm [PlayerPrefs.GetInt ("OpenLevelNo")].AddComponent<BoxCollider> ();
			if (PlayerPrefs.GetInt("OpenLevelNo")+1 < gm.Length) {
				coinClicker.transform.position = gm[PlayerPrefs.GetInt("OpenLevelNo")+1].transform.position;
				coinClicker.transform.parent =gm[PlayerPrefs.GetInt("OpenLevelNo")+1].transform;
			} else {
				coinClicker.SetActive (false);
			}
			PlayerPrefs.SetInt("OpenLevelNo",PlayerPrefs.GetInt("OpenLevelNo")+1);
		}
	}
}
