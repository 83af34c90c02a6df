/*
 * Keeps at least level 1 open, and beyond level 3 shifts the Scroll View left by the highest open
 * level's x.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelManager : MonoBehaviour {
	public GameObject gm;
	int levelNo;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("OpenLevelNo")==0)
		{
			PlayerPrefs.SetInt("OpenLevelNo",1);

		}
		levelNo =PlayerPrefs.GetInt("OpenLevelNo");
		if (levelNo > 3) {
			// Min caps the index at the last child: for example, level 40 with 30 children uses
			// child 29.
			Vector3 levelPos = gm.transform.GetChild (Mathf.Min (levelNo, gm.transform.childCount) - 1).position;
			GameObject.Find ("Scroll View").transform.position = new Vector3 (GameObject.Find ("Scroll View").transform.position.x-levelPos.x,GameObject.Find ("Scroll View").transform.position.y,GameObject.Find ("Scroll View").transform.position.z);
		}
	}

	public void Back()
	{
		SceneManager.LoadScene ("HomePage");
	}
}
