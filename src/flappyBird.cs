/*
 * Controls the bird in the flappy mode. Tapping a button-tagged collider launches it and then
 * lifts it, and trigger contacts collect coins or destroy the parent of objects named
 * destroyPlateform. Hitting a blocker ends the run. It reads flappyManager.pauseFlag and plays
 * sounds through flappyManager.ins. It sets the static endFlag, which flappyManager.pause checks
 * before pausing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class flappyBird : MonoBehaviour {
	/// <summary>
	/// Static so other scripts can read it; Start resets it because static values survive scene
	/// reloads.
	/// </summary>
	public static bool endFlag = false;
	public GameObject failBox;
	public GameObject CoinText;
	public GameObject hitPS;
	private Rigidbody rb;
	private Animator anim;
	private float speed;
	private int coinCollect;
	private int tap;
	private bool once;
	private Ray ray;
	private RaycastHit hit;
	public Text totalCoin, earnedCoin;
	public float rot;
	void Start () {
		rb = GetComponent<Rigidbody> ();
		rb.isKinematic = true;
		anim = transform.GetChild (0).GetComponent<Animator> ();
		endFlag = false;
	}

	/// <summary>
	/// Waits two seconds after the crash before showing failBox and calling
	/// Android_Unity_Ads.ChaPingShow with id 5.
	/// </summary>
	IEnumerator Hold ()
	{ 
		yield return new WaitForSeconds(2f);
		failBox.SetActive(true);
		Android_Unity_Ads.ChaPing_Id = 5;
		Android_Unity_Ads.ChaPingShow();
}
	void Update () {
		if (!flappyManager.pauseFlag) {
			transform.Translate (speed * Time.deltaTime, 0, 0);
			if (Input.GetMouseButtonDown (0)&&(!endFlag)) {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 100f) && hit.collider != null&&hit.collider.gameObject.tag=="button") {
					// The first tap turns physics on, starts forward motion at speed 22 and gives
					// a smaller push. Later taps zero the velocity first, so each lift is the same
					// 1350 force however fast the bird is falling.
					if (tap == 0) {
						rb.isKinematic = false;
						speed = 22f;
						anim.enabled = true;
						anim.Play ("fly");
						tap++;
						rb.velocity = Vector3.zero;
						rb.AddForce (new Vector3 (0, 800, 0));
						flappyManager.ins.ButtonSound ();
					} else {
						rb.velocity = Vector3.zero;
						rb.AddForce (new Vector3 (0, 1350, 0));
						flappyManager.ins.ButtonSound ();
					}
				}
			}
			CoinText.GetComponent<Text> ().text = coinCollect.ToString ();
			totalCoin.text = PlayerPrefs.GetInt ("coin").ToString ();
			earnedCoin.text = coinCollect.ToString ();
		}
		if (tap >= 1 && !flappyManager.pauseFlag && !once) {
			RenderSettings.skybox.SetFloat ("_Rotation", Time.time * 15);
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "coin") {
			Destroy (col.gameObject);
			coinCollect++;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 1);
			print (coinCollect);
			flappyManager.ins.CoinSound ();
		}
		if (col.gameObject.name == "destroyPlateform") {
			Destroy (col.gameObject.transform.parent.gameObject);
			print (coinCollect);
		}
	}
		
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "blocker"&&!once) {
			speed = 0;
			endFlag = true;
			rb.isKinematic=true;
			Instantiate (hitPS, transform.position, Quaternion.identity);
			Destroy (transform.GetChild (0).gameObject);
			StartCoroutine(Hold());
			once = true;
			flappyManager.ins.BlastSound ();
		}
	}
}
