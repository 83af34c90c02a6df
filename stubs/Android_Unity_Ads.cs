// Stand-in for the Android ad bridge: it shows no ad and only logs which interstitial the game asked for.
using UnityEngine;

public class Android_Unity_Ads {
	public static int ChaPing_Id;

	public static void ChaPingShow () {
		Debug.Log ("ad: interstitial " + ChaPing_Id);
	}
}
