/*
 * Drives a progress bar with markers for the player and the rival dragon, mapping their x
 * positions onto a 450-wide line. It runs a fill timer while the player's marker trails the
 * rival's. When the fill reaches 1 it sets the static timerFail for other scripts. Comparison and
 * timer freeze while gameManager.pauseFlag is set.
 */
using UnityEngine;

public class newNevigation : MonoBehaviour {
	public GameObject bird1;
	public GameObject bird2; 
	private GameObject b1;
	private GameObject b2;
	public static bool timerFail = false;
	GameObject targetCannon;
	float stageDistance;
	float totalLine = 450;
	float ratio;
	Vector3 b1Pos;
	Vector3 b2Pos;
	bool changeColor;
	int inc;
	public GameObject timerGM;
	bool creatTimer;
	bool mm;
	int aa;
	void Start () {
		bird1 = GameObject.Find ("DragonPlayer");
		bird2 = GameObject.Find ("VillaneDragon");
		b1 = transform.GetChild (0).gameObject;
		b2 = transform.GetChild (1).gameObject;
		targetCannon = GameObject.Find ("cannonTarget");
		// Stage length is measured from the player's starting x to the cannon target.
		stageDistance = targetCannon.transform.position.x - bird1.transform.position.x;
		timerFail = false;		
	}
	

	void Update () {
		PositionUpdate ();
		PositionCompare ();
		ShowTimer ();
	}
	void PositionUpdate(){
		// Maps x to a marker position from −225 to 225: when x + 40 equals half of stageDistance,
		// ratio is 0.5 and the target is 0. Markers glide at 50 units per second and stop updating
		// once past 225.
		ratio = (bird1.transform.position.x + 40) / stageDistance;
		float b1X = Mathf.MoveTowards (b1.transform.localPosition.x, (ratio * totalLine) - 225, Time.deltaTime * 50);
		if (b1.transform.localPosition.x <= 225) {
			b1.transform.localPosition = new Vector3 (b1X, b1.transform.localPosition.y , b1.transform.localPosition.z);
		}
		ratio = (bird2.transform.position.x + 40) / stageDistance;
		float b2X = Mathf.MoveTowards (b2.transform.localPosition.x, (ratio * totalLine) - 225, Time.deltaTime * 50);
		if (b2.transform.localPosition.x <= 225) {
			b2.transform.localPosition = new Vector3 (b2X,b2.transform.localPosition.y , b2.transform.localPosition.z);
		}
	}
	void PositionCompare(){
		if (!gameManager.pauseFlag) {
			// A marker more than 5 units behind counts as trailing; it then alternates between
			// red-and-small and normal about every 20 frames.
			if (b1.transform.localPosition.x < b2.transform.localPosition.x - 5) {
				creatTimer = true;
				if (changeColor) {
					if (inc > 20) {
						b1.GetComponent<UnityEngine.UI.Image> ().color = Color.white;
						b1.transform.localScale = Vector3.one;
						changeColor = false;
						inc = 0;
					} 
					inc++;
				} else {
					if (inc > 20) {
						b1.GetComponent<UnityEngine.UI.Image> ().color = Color.red;
						b1.transform.localScale = new Vector3 (0.7f, 0.7f, 0);
						changeColor = true;
						inc = 0;
					} 
					inc++;
				}
			} else {
				creatTimer = false;
				b1.GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				b1.transform.localScale=Vector3.one;
			}
		}
	}
	void ShowTimer(){
		if (!gameManager.pauseFlag) {
			if (creatTimer) {
				timerGM.SetActive (true);
				float imgCount = timerGM.transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().fillAmount;
				if (imgCount < 1) {
					// Each unpaused frame adds 0.005, so the timer fills after 200 frames of
					// trailing.
					timerGM.transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().fillAmount += 0.005f;
				} else {
					timerFail = true;
				}
			} else {
				// Leaving the trailing state hides the timer and empties its fill.
				if (timerGM.activeInHierarchy) {
					timerGM.SetActive (false);
					timerGM.transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0f;
				}
			}
		}
	}
}
