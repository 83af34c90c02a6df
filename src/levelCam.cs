/*
 * While the mouse drags over this collider, moves the camera along z: a leftward drag adds 0.4 per
 * frame and a rightward drag subtracts 0.4, clamped to 0–310.
 */
using UnityEngine;

public class levelCam : MonoBehaviour {
	public GameObject cam;
	// Use this for initialization
	void Start () {

	}
	void OnMouseDrag(){
		if (Input.GetAxis ("Mouse X") < 0) {
			cam.transform.position = new Vector3 (cam.transform.position.x, cam.transform.position.y, cam.transform.position.z + 0.4f);
		}
		if (Input.GetAxis ("Mouse X") >0) {
			cam.transform.position = new Vector3 (cam.transform.position.x, cam.transform.position.y, cam.transform.position.z - 0.4f);
		}
		cam.transform.position = new Vector3 (cam.transform.position.x, cam.transform.position.y, Mathf.Clamp(cam.transform.position.z,0,310)); 
	}
}
