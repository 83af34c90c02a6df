/*
 * Holds the stage scene's shared static state and handles the pause, resume, retry, home, store
 * and body-mode buttons. The shared state is the tap count, the pause flag and the
 * drillBody/bounceBody pair. Start resets these statics, because they persist across scene loads,
 * and shows the saved coin count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameManager : MonoBehaviour 
{
	public static int tap;
	public static gameManager ins = null;
	public GameObject pauseDialouge;
	public GameObject failBox;
	public GameObject coins;
	GameObject thumbGuide;
	public static bool pauseFlag;
	public static bool drillBody;
	public static bool bounceBody;
	// Use this for initialization
	void Start () 
	{
		ins = this;
		thumbGuide = GameObject.Find ("handGuide");
		tap = 0;
		pauseFlag = false;
		drillBody = false;
		bounceBody = false;
		coins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("coin").ToString();
	}
	
	void Update ()
	{
		GuideThumb ();
	}

	void GuideThumb()
	{
		// The hand guide shows only in stage 11, and only until tap reaches 1.
		if (openLevel.loadlevelno == 11 && tap <1) {
			thumbGuide.SetActive (true);
		} else {
			thumbGuide.SetActive(false);
		}
	}
	public void Pause()
	{
		// Pausing is refused while either dragonControl flag is set.
		if (!dragonControl.blockerFlag && !dragonControl.targetCannonFlag) 
		{
			pauseFlag = true;
			pauseDialouge.SetActive (true);
			soundManager.ins.soundPause ();
			Android_Unity_Ads.ChaPing_Id = 3;
			Android_Unity_Ads.ChaPingShow();
		}
	}
	public void Resume()
	{
		dragonControl.ins.fireOnce = false;
		pauseFlag = false;
		pauseDialouge.SetActive (false);
		soundManager.ins.soundUnPause();
	}
	public void Retry()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Home()
	{
		SceneManager.LoadScene ("HomePage");
	}

	//In Pause Page GUI

	public void BounceBody(){		
		// The two body modes exclude each other: setting one clears the other first, so the inner
		// check always passes.
		drillBody = false;
		if (!drillBody) {
			bounceBody = true;
		}
	}
	public void DrillBody(){
		bounceBody = false;
		if(!bounceBody){
			drillBody = true;
		}
	}
	public void More(){
		Application.OpenURL (CID_PID.moreApps ());
	}
	public void onBuyClick(){
		PlayerPrefs.SetInt ("buyPref",1);
		SceneManager.LoadScene ("DrStorePage");
	}
}
