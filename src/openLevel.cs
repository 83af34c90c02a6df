using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named "Stage" plus number, on click or through openOnSelect, after storing
/// number in the static loadlevelno.
/// </summary>
public class openLevel : MonoBehaviour {
	string str;
	public int number;
	public static int loadlevelno;
	public void openOnSelect()
	{
		loadlevelno = number;
		SceneManager.LoadScene ("Stage" + number);
	}
	void OnMouseDown()
	{
		loadlevelno = number;
		SceneManager.LoadScene ("Stage" + number);
	}
}
