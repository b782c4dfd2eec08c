// Plays the engine's part: builds the scenes, takes each input line as a frame and calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Stops at end of input or once a script has requested quit; "quit" is printed only in the
	/// second case.
	/// </summary>
	public static void Main () {
		BuildTitle ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) Console.WriteLine (Frame (line));
		if (Application.quitRequested) Console.WriteLine ("quit");
	}

	// Starts the engine afresh with the title scene.
	public static void BuildTitle () {
		// Clears every object, kept ones too, so calling this again, as the tests do, gives a
		// fresh title scene.
		GameObject.all.Clear ();
		Application.quitRequested = false;
		Application.levelRequested = null;
		Cursor.visible = true;
		// Each frame counts as a tenth of a second.
		Time.deltaTime = 0.1f;
		GameObject title = new GameObject ("title");
		TitleScript script = title.AddComponent<TitleScript> ();
		script.t = title.AddComponent<Text> ();
		script.t.text = "Jump to start, Escape to quit.";
		script.poststring = "Loading...";
		new GameObject ("cursor").AddComponent<DontDestroyAlsoHideCursor> ();
		Call ("Start");
	}

	static void LoadGame () {
		// Objects flagged keep, as DontDestroyOnLoad sets, survive the scene change.
		GameObject.all.RemoveAll (o => !o.keep);
		// New objects are appended after the survivors, so skipping this many at the end gives
		// Start only to the new scene.
		int kept = GameObject.all.Count;
		// The scene's own render settings, which the camera's environment replaces only while it
		// renders.
		RenderSettings.skybox = new Material ();
		RenderSettings.skybox.SetColor ("_SkyTint", new Color (0.5f, 0.5f, 0.5f));
		RenderSettings.fog = false;
		RenderSettings.fogColor = new Color (0.5f, 0.5f, 0.5f);

		GameObject player = new GameObject ("player");
		player.AddComponent<CharacterController> ();
		PlayerScript walk = player.AddComponent<PlayerScript> ();
		walk.a = player.AddComponent<Animation> ();
		walk.a.states["Boxperson Walk"] = new AnimationState ();
		walk.a.states["Boxperson Run"] = new AnimationState ();
		walk.turnSpeed = 90;

		GameObject camera = new GameObject ("camera");
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.target = player;
		// Offset and facing are taken in the player's frame while relative is true.
		follow.offset = new Vector3 (0, 3, -4);
		follow.forward = new Vector3 (0, -0.6f, 0.8f);
		follow.relative = true;
		CameraEnvironmentSettings env = camera.AddComponent<CameraEnvironmentSettings> ();
		env.fog = true;
		env.fogColor = new Color (0.7f, 0.8f, 0.9f);
		env.ambientLight = new Color (0.4f, 0.4f, 0.5f);
		env.sky = new Color (0.3f, 0.5f, 0.9f);
		PhotographScript photo = camera.AddComponent<PhotographScript> ();
		photo.t = camera.AddComponent<Text> ();
		photo.sound = new AudioClip ();
		Call ("Start", GameObject.all.Skip (kept));
	}

	// One frame: a bare word is a key or button pressed, Name=value an axis. Returns what it shows.
	public static string Frame (string line) {
		// Input from the previous line is dropped, so a press lasts exactly one frame.
		Input.axes.Clear ();
		Input.pressed.Clear ();
		foreach (string word in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = word.Split ('=');
			// "Vertical=0.5" sets axis Vertical to 0.5; a word with no '=' or with more than one
			// counts as pressed.
			if (pair.Length == 2) Input.axes[pair[0]] = float.Parse (pair[1]);
			else Input.pressed.Add (word);
		}
		Call ("Update");
		Call ("LateUpdate");
		Call ("OnPreRender");
		GameObject title = Find ("title"), player = Find ("player"), camera = Find ("camera");
		string shown = title != null ? title.GetComponent<Text> ().text : "";
		if (player != null) {
			// Read between OnPreRender and OnPostRender, so "render" shows what the camera saw and
			// "after" what OnPostRender left.
			shown = $"player {player.transform.position} facing {player.transform.forward} walk {player.GetComponent<Animation> ()["Boxperson Walk"].speed:F2}"
				+ $" | camera {camera.transform.position} facing {camera.transform.forward} | render {Fog ()}";
		}
		Call ("OnPostRender");
		if (player != null) shown += " | after " + Fog ();
		shown += Cursor.visible ? " | cursor visible" : " | cursor hidden";
		// A requested level loads only at the end of the frame, so this frame still shows the old
		// scene; any other name stays set.
		if (Application.levelRequested == "fpscene") {
			Application.levelRequested = null;
			LoadGame ();
		}
		return shown;
	}

	// Calls a script method by name on the objects' behaviours, as the engine does.
	public static void Call (string method, IEnumerable<GameObject> objects = null) {
		// The list is copied first so objects made or removed during the call don't disturb the
		// loop; only non-public instance methods are found, so a public Update would not be
		// called.
		foreach (GameObject o in (objects ?? GameObject.all).ToList ())
			foreach (Component c in o.components)
				c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (c, null);
	}

	public static GameObject Find (string name) { return GameObject.all.Find (o => o.name == name); }

	static string Fog () {
		// Needs a skybox, which exists only after LoadGame.
		return $"fog {(RenderSettings.fog ? "on" : "off")} {RenderSettings.fogColor} sky {RenderSettings.skybox.GetColor ("_SkyTint")}";
	}
}
