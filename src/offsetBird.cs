/*
 * Each frame, moves this object to one of two fixed local poses, depending on whether bird's
 * Animator is in the cannon or the fly state; in any other state the pose is left as it is.
 */
using UnityEngine;

public class offsetBird : MonoBehaviour {
	public GameObject bird;
	Animator anim;
	void Start () {
		anim = bird.GetComponent<Animator> ();
	}

	void Update () {
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("cannon")) {
			transform.localPosition = new Vector3 (12.6f, 4.25f, 0);
			transform.localRotation=Quaternion.Euler(0,0,-6);
		} else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("fly")) {
			transform.localPosition = new Vector3 (10f, 0.7f, 0);
			transform.localRotation=Quaternion.identity;
		}
	}
}
