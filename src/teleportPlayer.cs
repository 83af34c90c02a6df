/*
 * Moves any player-tagged object that enters this trigger to port's position.
 */
using UnityEngine;

public class teleportPlayer : MonoBehaviour {
	public GameObject port;
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "player") {
			col.transform.position = port.transform.position;
		}
	}
}
