/*
 * Holds two static codes, which Start sets, and maps CID to store links for rating the app and for
 * browsing more apps.
 */
using UnityEngine;

public class CID_PID : MonoBehaviour {
	public static int CID;
	public static int PID;

	// Use this for initialization
	void Start () {
		CID = 10005;//Amazone
		PID = 980;//BirdyFlight
	}

	/// <summary>
	/// A CID other than 10003, 10004 or 10005 yields null, and 10004 yields an empty string; before
	/// Start runs, CID is 0 and the result is null.
	/// </summary>
	public static string rateIt()
	{
		string url=null;
		if (CID == 10003) 
		{
			url =  "https://play.google.com/store/apps/details?id="+ Application.identifier;
			Debug.Log(Application.identifier);
		}else if (CID == 10004) 
		{
			url = string.Empty;
		}else if (CID == 10005) 
		{
			url = "amzn://apps/android?p="+ Application.identifier;
		}	
		return url;
	}
	public static string moreApps()
	{
		string moreapps=null;
		if (CID == 10003) 
		{
			moreapps = "https://play.google.com/store/search?q=elnotor&c=apps&hl=en";
		}else if (CID == 10004) 
		{
			moreapps =string.Empty;
		}else if (CID == 10005) 
		{
			moreapps = "amzn://apps/android?";
		}
		return moreapps;
	}
}
