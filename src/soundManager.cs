/*
 * At Start, silences its AudioSource by disabling it when saved sound is 0, also the value of a
 * never-set key.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
	public static soundManager ins;
	AudioSource audi;

	void Start () {
		ins = this;
		audi = GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("sound") == 0) {
			audi.enabled = false;
		}
	}
	public void soundPause () {
		audi.Pause ();
	}
	public void soundUnPause () {
		audi.UnPause ();
	}
}
