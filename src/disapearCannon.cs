/*
 * Switches gm and this object's BoxCollider on or off every 80 frames, and holds the current state
 * while a player-tagged collider stays inside the trigger.
 */
using UnityEngine;

public class disapearCannon : MonoBehaviour {
	int i;
	public GameObject gm;
	BoxCollider bx;
	bool holdDisapear;
	void Start () {
		holdDisapear = false;
		bx = GetComponent<BoxCollider>();
	}

	// Update is called once per frame
	void Update () {

		
		// The count starts at 0, so the very first frame already toggles.
		if(i%80 ==0 && !holdDisapear) {
			if (gm.activeInHierarchy) {
				gm.SetActive (false);
				bx.enabled = false;
			} else {
				gm.SetActive (true);
				bx.enabled = true;
			}
		}
		i++;
	}
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "player") {
			holdDisapear = true;
		}
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "player") {
			holdDisapear = false;
		}
	}
}
