/*
 * Spins the object about its local z-axis and swings it back and forth between its start position
 * and endPos along a sine curve.
 */
using UnityEngine;

public class MoverRotator : MonoBehaviour {
	public bool isRotate;
	public bool isMovable;

	public float rotateSpeed;
	public float moveSpeed;
	public Transform endPos;

	float startTime;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;	
	}
	
	// Update is called once per frame
	void Update () {
		if (isRotate) {
			transform.Rotate (Vector3.forward*Time.deltaTime*10*rotateSpeed);
		}
		if (isMovable) {
			startTime += Time.deltaTime*2;
			// Shifting the sine by π/2 puts t near 1 on the first frames, so the object starts at
			// endPos.
			transform.position = Vector3.Lerp (startPos, endPos.position, (Mathf.Sin (startTime*moveSpeed + Mathf.PI / 2f) + 1f) / 2f);
		}
	}
}
