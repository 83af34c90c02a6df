/*
 * After each frame's movement, places the camera at a rotated offset behind lookat, with its
 * height pinned at 0.
 */
using UnityEngine;

public class flappyCamera : MonoBehaviour {
	public float distance = 50.0f;
	private const float Y_ANGLE_MIN = -20.0f;
	private const float Y_ANGLE_MAX = 20.0f;
	public Transform lookat;
	public Transform camTransform;
	private Camera cam;
	private float currentx = 0;
	private float currenty = 0;
	private float sensitivityX = 4.0f; 
	private float sensitivityY = 1.0f;
	void Start () {
		camTransform = transform;
		cam = Camera.main;
	}
	void Update () {
		currenty = Mathf.Clamp (currenty, Y_ANGLE_MIN, Y_ANGLE_MAX);
	}
	void LateUpdate () {
		Vector3 dir = new Vector3 (0, 0, -distance); 
		Quaternion rotation = Quaternion.Euler (currenty, currentx, 0);
		// With both angles at their starting 0 the rotation is identity, so the camera sits
		// distance units behind lookat along z.
		Vector3 vec = lookat.position + rotation * dir;
		camTransform.position = new Vector3(vec.x,0,vec.z) ;
	}
}
