// Stand-in for the host part of the Unity player: builds the objects of each scene that the scripts load, with blank art and sound, and passes typed input in.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Each scene load calls Build, which lays out that scene's objects and wires its scripts; Main and
/// Do then feed console commands to those scripts and play frames through Engine.Run.
/// </summary>
public static class Host {
	public static bool quit;

	/// <summary>
	/// As a static constructor it runs before Main or Start first touches Host, so Build is
	/// subscribed before the first scene loads.
	/// </summary>
	static Host () {
		SceneManager.sceneLoaded += Build;
		Application.quitting += () => quit = true;
	}

	static void Main () {
		Start ();
		// Do ("wait 0") plays no frames, so the first line shows the home page as Start's one
		// frame left it.
		System.Console.WriteLine (Do ("wait 0"));
		string line;
		while (!quit && (line = System.Console.ReadLine ()) != null) System.Console.WriteLine (Do (line));
	}

	/// <summary>
	/// LoadScene only queues the scene, so the frame Run plays here loads HomePage, has Build make
	/// its objects, then sends Start and Update to its scripts.
	/// </summary>
	public static void Start () {
		quit = false;
		SceneManager.LoadScene ("HomePage");
		Engine.Run (1);
	}

	// Runs one command and the frames after it, and tells what the player would see.
	public static string Do (string line) {
		// Every object, inactive ones included, with its own active flag, so the report can tell
		// what this command showed or hid.
		var before = Object.FindObjectsOfType<GameObject> (true).ToDictionary (g => g, g => g.activeSelf);
		string[] w = line.Split (' ');
		GameObject target = w.Length > 1 ? GameObject.Find (w [1]) : null;
		int frames = 1;
		if (w [0] == "click") {
			// GetMethod without flags only sees public methods, so this picks the first active
			// script with a public method of that name; SendMessage then calls that name on every
			// script of its object, private methods too.
			MonoBehaviour b = Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (m => m.GetType ().GetMethod (w [1]) != null);
			if (b) b.gameObject.SendMessage (w [1]);
		} else if (w [0] == "touch" && target && target.GetComponent<Collider> ()?.enabled == true) {
			// A BoxCollider counts, since GetComponent matches subclasses; a missing collider
			// makes the comparison false, so nothing is sent.
			target.SendMessage ("OnMouseDown");
		} else if (w [0] == "drag" && target) {
			Input.mouseX = float.Parse (w [2]);
			target.SendMessage ("OnMouseDrag");
		} else if (w [0] == "tap") {
			// The button is held for the frame that follows, at the screen's centre, (400, 240) on
			// an 800 by 480 screen.
			Input.mouseDown = true;
			Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		} else if (w [0] == "wait") {
			// wait n plays n frames, so wait 50 is one second of game time at 0.02 a frame; every
			// other verb, known or not, plays one.
			frames = int.Parse (w [1]);
		}
		Engine.Run (frames);
		Input.mouseDown = false;
		Input.mouseX = 0;
		// The bool test drops objects destroyed meanwhile, such as all objects of a scene that was
		// left; objects made during the frames were never in the snapshot, so neither kind is
		// reported.
		var changed = before.Where (p => p.Key && p.Key.activeSelf != p.Value).Select (p => p.Key);
		// The report: scene name, saved ints in key order, name=text for each active Text, then
		// the objects turned on and those turned off.
		return SceneManager.GetActiveScene ().name + " | " + string.Join (" ", PlayerPrefs.ints.Select (p => p.Key + "=" + p.Value))
			+ " | " + string.Join (" ", Object.FindObjectsOfType<Text> ().Select (t => t.gameObject.name + "=" + t.text))
			+ " | shown: " + string.Join (" ", changed.Where (g => g.activeSelf).Select (g => g.name))
			+ " | hidden: " + string.Join (" ", changed.Where (g => !g.activeSelf).Select (g => g.name));
	}

	static GameObject Obj (string name, float x = 0, float y = 0, Transform parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, 0);
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The box is centred on the object, width along x and height along y, 4 deep on z so boxes at
	/// z 0 overlap on that axis.
	/// </summary>
	static GameObject Box (string name, string tag, float x, float y, float width, float height, bool trigger, Transform parent = null) {
		GameObject g = Obj (name, x, y, parent);
		g.tag = tag;
		BoxCollider c = g.AddComponent<BoxCollider> ();
		c.size = new Vector3 (width, height, 4);
		c.isTrigger = trigger;
		return g;
	}

	static GameObject Label (string name) {
		GameObject g = Obj (name);
		g.AddComponent<Text> ();
		return g;
	}

	static AudioSource Music (GameObject g) {
		AudioSource a = g.AddComponent<AudioSource> ();
		a.Play ();
		return a;
	}

	/// <summary>
	/// Any scene name starting with Stage gets the same cannon layout, Flappy and SlipAway share
	/// one layout, and any other name is left empty.
	/// </summary>
	static void Build (Scene scene) {
		if (scene.name == "HomePage") {
			GameObject g = Obj ("homeManager");
			Music (g);
			homeManager h = g.AddComponent<homeManager> ();
			h.privacyUrl = "https://example.com/privacy";
			h.moreGameUrl = "https://example.com/more";
		} else if (scene.name == "ModePage") {
			GameObject g = Obj ("modeManager");
			Music (g);
			modeManager m = g.AddComponent<modeManager> ();
			m.coinShow = Label ("coin");
			m.status = Label ("status");
		} else if (scene.name == "LevelPage") {
			LevelPage ();
		} else if (scene.name.StartsWith ("Stage")) {
			Stage ();
		} else if (scene.name == "Flappy" || scene.name == "SlipAway") {
			Flappy ();
		}
	}

	static void LevelPage () {
		GameObject levels = Obj ("levels", 0, 0, Obj ("Scroll View").transform);
		levelManager l = Obj ("levelManager").AddComponent<levelManager> ();
		l.gm = levels;
		newLevelManager n = Obj ("newLevelManager").AddComponent<newLevelManager> ();
		n.audi = Music (n.gameObject);
		n.cam = Obj ("levelCamera");
		n.coinClicker = Obj ("coinClicker");
		n.lessCoinDialog = Obj ("lessCoinDialog", active: false);
		n.backButton = Obj ("backButton");
		n.lockMat = new Material { name = "lock" };
		n.unlockMat = new Material { name = "unlock" };
		n.gm = new GameObject[12];
		for (int i = 0; i < 12; i++) {
			n.gm [i] = Obj ("level" + (i + 1), 0, 0, levels.transform);
			// This replaces Obj's position: level i+1 stands at (10i, 0, 25i), so level3 is at
			// (20, 0, 50).
			n.gm [i].transform.localPosition = new Vector3 (10 * i, 0, 25 * i);
			n.gm [i].AddComponent<Renderer> ();
			n.gm [i].AddComponent<openLevel> ().number = i + 1;
		}
		// With no Rigidbody in this scene the physics sends dragArea nothing; its collider is what
		// lets touch reach it.
		Box ("dragArea", "Untagged", 0, 0, 100, 100, false).AddComponent<levelCam> ().cam = n.cam;
	}

	// The dragon is fired along x: cannons at 0, 20 and 40 (the last one blinks), a wall at 60, a teleport at 80 to 110, the target at 120.
	static void Stage () {
		gameManager gm = Obj ("gameManager").AddComponent<gameManager> ();
		gm.pauseDialouge = Obj ("pauseDialog", active: false);
		gm.failBox = Obj ("failBox", active: false);
		gm.coins = Label ("coins");
		Obj ("handGuide");
		GameObject sound = Obj ("soundManager");
		Music (sound);
		sound.AddComponent<soundManager> ();
		Obj ("CID_PID").AddComponent<CID_PID> ();
		// The dragon is the stage's only Rigidbody with a box, so every trigger and collision
		// message here involves it; without gravity it moves only by the velocity its scripts set.
		GameObject dragon = Box ("DragonPlayer", "player", 0, 0, 2, 2, false);
		dragon.AddComponent<Rigidbody> ().useGravity = false;
		dragon.AddComponent<Animator> ();
		dragon.AddComponent<dragonControl> ();
		Obj ("dragonModel", 0, 0, dragon.transform).AddComponent<offsetBird> ().bird = dragon;
		GameObject villain = Obj ("VillaneDragon", 0, 10);
		Rigidbody v = villain.AddComponent<Rigidbody> ();
		v.useGravity = false;
		v.velocity = new Vector3 (5, 0, 0);
		// cannon0's box spans -1.5 to 1.5 and the dragon's -1 to 1, so they overlap at the start
		// and the first frame's physics sends OnTriggerEnter to both.
		for (int i = 0; i < 3; i++) Box ("cannon" + i, "cannon", 20 * i, 0, 3, 3, true);
		GameObject blink = GameObject.Find ("cannon2");
		blink.AddComponent<disapearCannon> ().gm = Obj ("cannon2Model", 0, 0, blink.transform);
		GameObject wall = Obj ("wall", 60);
		wall.AddComponent<blocker> ();
		// As children of the wall at x 60, the bricks sit at y -3, 0 and 3 and together cover y
		// -4.5 to 4.5; not being triggers, they give OnCollisionEnter.
		for (int i = 0; i < 3; i++) Box ("brick" + i, "blocker", 0, 3 * i - 3, 1, 3, false, wall.transform);
		Box ("teleport", "Untagged", 80, 0, 2, 6, true).AddComponent<teleportPlayer> ().port = Obj ("port", 110);
		Box ("cannonTarget", "Untagged", 120, 0, 3, 3, true);
		MoverRotator mover = Obj ("mover", 60, 20).AddComponent<MoverRotator> ();
		mover.isRotate = mover.isMovable = true;
		mover.rotateSpeed = mover.moveSpeed = 1;
		mover.endPos = Obj ("moverEnd", 60, 30).transform;
		GameObject cam = Obj ("camera", 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<cameraSmooth1> ().target = dragon.transform;
		newNevigation nav = Obj ("navigation").AddComponent<newNevigation> ();
		Obj ("playerMark", 0, 0, nav.transform).AddComponent<Image> ();
		Obj ("villainMark", 0, 0, nav.transform).AddComponent<Image> ();
		nav.timerGM = Obj ("timer", active: false);
		Obj ("timerBack", 0, 0, nav.timerGM.transform).AddComponent<Image> ();
		Obj ("timerFill", 0, 0, nav.timerGM.transform).AddComponent<Image> ().fillAmount = 0;
	}

	// A flappy stage is 200 long: a coin at 10, a floor that blocks, and its end at 190.
	static GameObject FlappyStage (string name, bool active) {
		GameObject s = Obj (name, active: active);
		Box ("coin", "coin", 10, 0, 2, 200, true, s.transform);
		Box ("floor", "blocker", 100, -40, 200, 10, false, s.transform);
		Box ("destroyPlateform", "Untagged", 190, 0, 2, 400, true, s.transform);
		return s;
	}

	static void Flappy () {
		flappyManager fm = Obj ("flappyManager").AddComponent<flappyManager> ();
		fm.pauseBox = Obj ("pauseBox", active: false);
		fm.audiBG = Music (fm.gameObject);
		fm.audiOther = fm.gameObject.AddComponent<AudioSource> ();
		fm.audiCoin = fm.gameObject.AddComponent<AudioSource> ();
		fm.button = new AudioClip { name = "button" };
		fm.blast = new AudioClip { name = "blast" };
		fm.coin = new AudioClip { name = "coin" };
		FlappyStage ("stage0", true);
		// Stages 1 to 4 start inactive, so their boxes take no part in the physics and Find cannot
		// see them until shown.
		fm.st1 = FlappyStage ("stage1", false);
		fm.st2 = FlappyStage ("stage2", false);
		fm.st3 = FlappyStage ("stage3", false);
		fm.st4 = FlappyStage ("stage4", false);
		fm.dragon = Box ("bird", "player", 0, 0, 2, 2, false);
		// This Rigidbody keeps gravity, so the bird falls: after 10 frames its velocity is about
		// -1.96 units a second.
		fm.dragon.AddComponent<Rigidbody> ();
		Obj ("birdModel", 0, 0, fm.dragon.transform).AddComponent<Animator> ();
		flappyBird bird = fm.dragon.AddComponent<flappyBird> ();
		bird.failBox = Obj ("failBox", active: false);
		bird.hitPS = Obj ("hitEffect", active: false);
		bird.CoinText = Label ("coinText");
		bird.totalCoin = Label ("totalCoin").GetComponent<Text> ();
		bird.earnedCoin = Label ("earnedCoin").GetComponent<Text> ();
		GameObject cam = Obj ("camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<flappyCamera> ().lookat = fm.dragon.transform;
		// As a child of the camera placed 10 ahead on z, tapArea moves with it and lies across the
		// forward ray a centre tap gives.
		Box ("tapArea", "button", 0, 0, 100, 100, false, cam.transform).transform.localPosition = new Vector3 (0, 0, 10);
	}
}
