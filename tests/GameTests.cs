/*
 * Drives the whole game with text commands and checks only what is visible afterwards: the active
 * scene, which objects are active, texts, positions, saved ints and captured console lines. Saved
 * values, the scene manager and the flags on the game scripts are static, so they carry over
 * between tests; parallel runs are switched off at assembly level for that reason. Play resets and
 * restarts a session, and Do only continues the current one, so each test calls Play (or Stage)
 * before Do.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the host does, with the saved settings given, and plays the commands a player types.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own writer, and output from
	/// earlier tests never shows up in its assertions.
	/// </summary>
	StringWriter console = new StringWriter ();

	/// <summary>
	/// The steps run in a fixed order: redirect output, wipe saved values, seed them, start the
	/// host, then replay commands. Seeding after the wipe means only the given settings exist when
	/// the host starts.
	/// </summary>
	void Play (string prefs, params string[] commands) {
		System.Console.SetOut (console);
		PlayerPrefs.DeleteAll ();
		// For example, "state=1 coin=49" becomes SetInt("state", 1) and SetInt("coin", 49). Empty
		// pieces from an empty string or doubled spaces are skipped, and a value that is not an
		// int makes int.Parse throw.
		foreach (string[] p in prefs.Split (' ').Where (p => p != "").Select (p => p.Split ('='))) PlayerPrefs.SetInt (p [0], int.Parse (p [1]));
		Host.Start ();
		Do (commands);
	}

	/// <summary>
	/// Does not restart the host or reset anything, so it acts on whatever scene and state are
	/// current.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string c in commands) Host.Do (c);
	}

	/// <summary>
	/// Seeding OpenLevelNo with the level unlocks it, so the touch loads the stage. LevelMap shows
	/// that touching level4 with OpenLevelNo=3 stays on LevelPage. Extra settings follow after a
	/// space.
	/// </summary>
	void Stage (int level, string prefs = "") { Play ("OpenLevelNo=" + level + " " + prefs, "click Play", "click mode1", "touch level" + level); }
	/// <summary>
	/// The true argument includes inactive objects, so hidden dialogs are found too. First throws
	/// if no object has the name.
	/// </summary>
	static GameObject Obj (string name) { return Object.FindObjectsOfType<GameObject> (true).First (g => g.name == name); }
	static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	static string Scene { get { return SceneManager.GetActiveScene ().name; } }
	static Vector3 Dragon { get { return Obj ("DragonPlayer").transform.position; } }

	[Fact]
	public void HomeMenu () {
		Play ("");
		// With no saved coin, starting the game gives 300.
		Assert.Equal (300, PlayerPrefs.GetInt ("coin"));
		PlayerPrefs.SetInt ("coin", 10);
		PlayerPrefs.SetInt ("sound", 0);
		// Restarts without Play, so the values just set survive: the coin stays 10, and sound 0
		// turns off the home audio.
		Host.Start ();
		Assert.Equal (10, PlayerPrefs.GetInt ("coin"));
		Assert.False (Obj ("homeManager").GetComponent<AudioSource> ().enabled);
		// Each pair is a home button and the scene it opens, and each gets a fresh start.
		foreach (string[] b in new[] { new[] { "Play", "ModePage" }, new[] { "FlappyPlay", "SlipAway" }, new[] { "setting", "ExitPage" }, new[] { "About", "AboutPage" } }) {
			Host.Start ();
			Do ("click " + b [0]);
			Assert.Equal (b [1], Scene);
		}
		Play ("", "click More", "click PrivacyPolicy", "click Exit");
		Assert.Contains ("open URL https://example.com/more\nopen URL https://example.com/privacy\nquit", console.ToString ());
		Assert.True (Host.quit);
	}

	[Fact]
	public void ModePage () {
		Play ("", "click Play");
		Assert.Equal ("300", Text ("coin"));
		Assert.Equal ("6", Text ("status"));
		Do ("click mode2");
		Assert.Equal ("Flappy", Scene);
		// With state=1, 49 coins keeps mode 2 on the mode page. The Flappy test gets in with
		// state=1 and 50 coins.
		Play ("state=1 coin=49", "click Play", "click mode2");
		Assert.Equal ("ModePage", Scene);
		Do ("click mode1");
		Assert.Equal ("LevelPage", Scene);
		Play ("", "click Play", "click onBuyClick");
		Assert.Equal (2, PlayerPrefs.GetInt ("buyPref"));
		Assert.Equal ("DrStorePage", Scene);
		Play ("", "click Play", "click back");
		Assert.Equal ("HomePage", Scene);
	}

	[Fact]
	public void LevelMap () {
		Play ("OpenLevelNo=3", "click Play", "click mode1", "touch level4");
		Assert.Equal ("LevelPage", Scene);
		Assert.Equal ("unlock", Obj ("level3").GetComponent<Renderer> ().material.name);
		Assert.Equal ("lock", Obj ("level4").GetComponent<Renderer> ().material.name);
		// Buying a level costs 50 coins (300 to 250) and raises OpenLevelNo from 3 to 4.
		Do ("click onCoinAskerClick");
		Assert.Equal (250, PlayerPrefs.GetInt ("coin"));
		Assert.Equal (4, PlayerPrefs.GetInt ("OpenLevelNo"));
		Assert.Equal ("unlock", Obj ("level4").GetComponent<Renderer> ().material.name);
		// Two drags one way and one back leave z at 0.4. Two more drags back end at exactly 0,
		// which asserts that the camera stops at 0.
		Do ("drag dragArea -1", "drag dragArea -1", "drag dragArea 1");
		Assert.Equal (0.4f, Obj ("levelCamera").transform.position.z, 4);
		Do ("drag dragArea 1", "drag dragArea 1");
		Assert.Equal (0, Obj ("levelCamera").transform.position.z);
		Do ("touch level4");
		Assert.Equal ("Stage4", Scene);
		Assert.Equal (4, openLevel.loadlevelno);
		// Too few coins opens the dialog and hides the back button until the dialog is closed.
		Play ("state=1 coin=49", "click Play", "click mode1", "click onCoinAskerClick");
		Assert.True (Obj ("lessCoinDialog").activeSelf);
		Assert.False (Obj ("backButton").activeSelf);
		Do ("click backDialog");
		Assert.False (Obj ("lessCoinDialog").activeSelf);
		Assert.True (Obj ("backButton").activeSelf);
		Do ("click back");
		Assert.Equal ("ModePage", Scene);
		// Buying level 12 also hides the coin button.
		Play ("OpenLevelNo=11", "click Play", "click mode1", "click onCoinAskerClick");
		Assert.Equal (250, PlayerPrefs.GetInt ("coin"));
		Assert.Equal (12, PlayerPrefs.GetInt ("OpenLevelNo"));
		Assert.False (Obj ("coinClicker").activeSelf);
		// With OpenLevelNo=13 the map opens with level12 shown unlocked and the camera at z 275.
		Play ("OpenLevelNo=13", "click Play", "click mode1");
		Assert.Equal ("unlock", Obj ("level12").GetComponent<Renderer> ().material.name);
		Assert.Equal (275, Obj ("levelCamera").transform.position.z);
		Assert.Equal (0, Obj ("level12").transform.position.x);
	}

	[Fact]
	public void LevelList () {
		Play ("", "click Play", "click mode1");
		// Opening the level page with no saved progress writes OpenLevelNo 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("OpenLevelNo"));
		Play ("OpenLevelNo=5", "click Play", "click mode1");
		Assert.Equal (0, Obj ("level5").transform.position.x);
		Do ("click Back");
		Assert.Equal ("HomePage", Scene);
	}

	[Fact]
	public void StageFromCannonToCannonToTheTarget () {
		Stage (1);
		Do ("tap", "wait 5");
		Assert.Equal (new Vector3 (10, 0.7f, 0), Obj ("dragonModel").transform.localPosition);
		Do ("tap", "wait 25");
		Assert.Equal (new Vector3 (20, 0, 0), Dragon);
		Assert.Equal (new Vector3 (12.6f, 4.25f, 0), Obj ("dragonModel").transform.localPosition);
		Do ("wait 55", "tap", "wait 30");
		Assert.Equal (new Vector3 (40, 0, 0), Dragon);
		Do ("wait 60");
		Assert.True (Obj ("cannon2Model").activeSelf);
		// Switching to the drill body in the pause dialog lets the dragon get past the part that
		// stops it otherwise. The range allows for frame rounding.
		Do ("click Pause", "click DrillBody", "click Resume", "tap", "wait 50");
		Assert.InRange (Dragon.x, 110, 113);
		Do ("wait 10");
		// Reaching the target sets the static win flag and unlocks level 2.
		Assert.True (dragonControl.targetCannonFlag);
		Assert.Equal (2, PlayerPrefs.GetInt ("OpenLevelNo"));
		// After a win, Pause no longer opens any dialog.
		Do ("click Pause");
		Assert.False (Obj ("pauseDialog").activeSelf);
		Assert.False (Obj ("failBox").activeSelf);
	}

	[Fact]
	public void StageFailsOnABlockerUnlessItBounces () {
		Stage (1);
		Do ("tap", "wait 30", "tap", "wait 60");
		Assert.True (Obj ("failBox").activeSelf);
		Vector3 camera = Obj ("camera").transform.position;
		// After a failure, Pause neither pauses nor moves the camera.
		Do ("click Pause", "wait 10");
		Assert.False (gameManager.pauseFlag);
		Assert.Equal (camera, Obj ("camera").transform.position);
		Do ("click Retry");
		Assert.Equal ("Stage1", Scene);
		Assert.False (Obj ("failBox").activeSelf);
		// With the bounce body, the same two taps that failed before end at the second cannon.
		Do ("click Pause", "click BounceBody", "click Resume", "tap", "wait 30", "tap", "wait 90");
		Assert.False (Obj ("failBox").activeSelf);
		Assert.Equal (new Vector3 (40, 0, 0), Dragon);
	}

	[Fact]
	public void StageFailsWhenTheVillainStaysAhead () {
		Stage (1);
		// By frame 100 the timer shows without failing, and the failure comes by frame 300.
		Do ("wait 100");
		Assert.True (Obj ("timer").activeSelf);
		Assert.False (Obj ("failBox").activeSelf);
		Do ("wait 200");
		Assert.True (Obj ("failBox").activeSelf);
	}

	[Fact]
	public void StagePauseGuideAndLinks () {
		Stage (11);
		AudioSource music = Obj ("soundManager").GetComponent<AudioSource> ();
		Assert.True (Obj ("handGuide").activeSelf);
		Do ("click Pause");
		Assert.True (Obj ("pauseDialog").activeSelf);
		Assert.False (music.isPlaying);
		// One tap after Resume clears the pause flag, restarts the music and hides the hand guide.
		Do ("click Resume", "tap", "wait 1");
		Assert.False (gameManager.pauseFlag);
		Assert.True (music.isPlaying);
		Assert.False (Obj ("handGuide").activeSelf);
		Do ("click More", "click Home");
		Assert.Contains ("open URL amzn://apps/android?", console.ToString ());
		Assert.Equal ("HomePage", Scene);
		// Saved soundPlayOnStart=1 on stage 1 leaves the guide hidden and the sound source off.
		Stage (1, "soundPlayOnStart=1");
		Assert.False (Obj ("handGuide").activeSelf);
		Assert.False (Obj ("soundManager").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void StagePartsBlinkAndMove () {
		Stage (1);
		// cannon2 can only be hit while its model shows: the collider is off at frame 79 and comes
		// on with the model at frame 80. The model is hidden again by frame 160.
		Do ("wait 79");
		Assert.False (Obj ("cannon2").GetComponent<BoxCollider> ().enabled);
		Do ("wait 1");
		Assert.True (Obj ("cannon2Model").activeSelf);
		Assert.True (Obj ("cannon2").GetComponent<BoxCollider> ().enabled);
		Do ("wait 80");
		Assert.False (Obj ("cannon2Model").activeSelf);
		Assert.InRange (Obj ("mover").transform.eulerAngles.z, 31, 33);
		Assert.InRange (Obj ("mover").transform.position.y, 29, 30);
	}

	[Fact]
	public void Flappy () {
		// Without a tap the bird stays at height 0.
		Play ("", "click Play", "click mode2", "click pause", "click play", "wait 30");
		Assert.Equal (0, Obj ("bird").transform.position.y);
		Play ("state=1 coin=50", "click Play", "click mode2", "tap", "wait 30");
		Transform bird = Obj ("bird").transform;
		Assert.True (bird.position.y > 5);
		// Passing one coin raises both the saved total (50 to 51) and the run count.
		Assert.Equal (51, PlayerPrefs.GetInt ("coin"));
		Assert.Equal ("51", Text ("totalCoin"));
		Assert.Equal ("1", Text ("coinText"));
		// After pausing, x stays the same over 10 frames and the audio is off.
		Do ("click pause", "wait 10");
		float x = bird.position.x;
		Do ("wait 10");
		Assert.Equal (x, bird.position.x);
		Assert.False (Obj ("flappyManager").GetComponent<AudioSource> ().enabled);
		Do ("click play", "wait 30");
		Assert.True (bird.position.x > x);
		Assert.True (Obj ("flappyManager").GetComponent<AudioSource> ().enabled);
		Assert.Equal (new Vector3 (200, 0, 0), Obj ("stage1(Clone)").transform.position);
		// endFlag comes first, and the fail box appears only after a further 100 frames.
		Do ("wait 220");
		Assert.True (flappyBird.endFlag);
		Assert.False (Obj ("failBox").activeSelf);
		Do ("wait 100");
		Assert.True (Obj ("failBox").activeSelf);
		Do ("click Home");
		Assert.Equal ("HomePage", Scene);
	}

	[Fact]
	public void StoreLinks () {
		// CID is static and picks the store links: 10003 and 10005 give two different stores, and
		// 10004 gives empty strings. It stays at 10005 after this test.
		CID_PID.CID = 10003;
		Assert.Equal ("https://play.google.com/store/apps/details?id=" + Application.identifier, CID_PID.rateIt ());
		Assert.Equal ("https://play.google.com/store/search?q=elnotor&c=apps&hl=en", CID_PID.moreApps ());
		CID_PID.CID = 10004;
		Assert.Equal ("", CID_PID.rateIt () + CID_PID.moreApps ());
		CID_PID.CID = 10005;
		Assert.Equal ("amzn://apps/android?p=" + Application.identifier, CID_PID.rateIt ());
		Assert.Equal ("amzn://apps/android?", CID_PID.moreApps ());
	}
}
