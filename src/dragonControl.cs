/*
 * Moves the player through a cannon stage: a tap fires it along its right axis, a cannon trigger
 * stops it there and rearms the tap, the trigger named cannonTarget halts it for good and raises
 * the saved OpenLevelNo, and a blocker either reverses it or fails the run. Start resets the
 * public static flags.
 */
using UnityEngine;

public class dragonControl : MonoBehaviour {
	public static dragonControl ins;
	public static bool blockerFlag;
	public static bool targetCannonFlag;
	public bool fireOnce;
	public float speed = 40f;
	Rigidbody rb;
	Animator anim;

	void Start () {
		ins = this;
		blockerFlag = false;
		targetCannonFlag = false;
		rb = GetComponent<Rigidbody> ();
		anim = GetComponent<Animator> ();
	}

	void Update () {
		if (newNevigation.timerFail) {
			Fail ();
		}
		if (Input.GetMouseButtonDown (0) && !gameManager.pauseFlag && !blockerFlag && !targetCannonFlag && !fireOnce) {
			fireOnce = true;
			gameManager.tap++;
			anim.Play ("fly");
			rb.velocity = transform.right * speed;
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "cannon") {
			rb.velocity = Vector3.zero;
			transform.position = col.transform.position;
			anim.Play ("cannon");
			fireOnce = false;
		}
		if (col.gameObject.name == "cannonTarget") {
			targetCannonFlag = true;
			rb.velocity = Vector3.zero;
			// A missing key reads 0; with loadlevelno 3, a saved 2 becomes 4 and a saved 5 stays.
			if (PlayerPrefs.GetInt ("OpenLevelNo") < openLevel.loadlevelno + 1) {
				PlayerPrefs.SetInt ("OpenLevelNo", openLevel.loadlevelno + 1);
			}
		}
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "blocker") {
			if (gameManager.bounceBody) {
				rb.velocity = -rb.velocity;
			} else {
				Fail ();
			}
		}
	}

	void Fail () {
		blockerFlag = true;
		rb.velocity = Vector3.zero;
		gameManager.ins.failBox.SetActive (true);
	}
}
