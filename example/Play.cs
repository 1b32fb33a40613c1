// Plays Unity's part for the scripts in src/ on the stand-in engine: builds each scene's named
// objects in code (blank placeholders, no art), feeds the mouse, runs frames and prints what shows.
//   dotnet run --project example -- SCENE [KEY=VALUE | move:NAME | move:X,Y | click:NAME | click:X,Y | frames:N]...
using System;
using System.Linq;
using UnityEngine;

public static class Play {
	public static string scene;
	static GameObject drop;

	public static void Main (string[] args) {
		if (args.Length == 0) {
			Console.WriteLine ("usage: SCENE [KEY=VALUE | move:NAME | move:X,Y | click:NAME | click:X,Y | frames:N]...");
			return;
		}
		try {
			if (Load (args[0]))
				foreach (var step in args.Skip (1))
					if (!Step (step))
						break;
		} catch (FormatException e) {
			Console.WriteLine (e.Message);
		}
		Console.WriteLine ("scene: " + scene);
		Console.WriteLine ("shown: " + string.Join (", ", Shown ()));
		Console.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.saved.Select (p => p.Key + "=" + p.Value)));
	}

	// Runs one step; false when the program stops.
	public static bool Step (string step) {
		string[] words = step.Split (':', 2), pair = step.Split ('=', 2);
		switch (words[0]) {
		case "move":
			Input.mousePosition = Point (words[1]);
			return true;
		case "click":
			Input.mousePosition = Point (words[1]);
			Input.buttonDown = true;
			return Frames (1);
		case "frames":
			return Frames (int.Parse (words[1]));
		}
		if (pair.Length < 2)
			throw new FormatException ("unknown step: " + step);
		PlayerPrefs.SetString (pair[0], pair[1]);
		return true;
	}

	public static string[] Shown () => GameObject.scene.Where (g => g.renderer != null && g.renderer.enabled).Select (g => g.name).ToArray ();

	static Vector3 Point (string where) {
		var xy = where.Split (',');
		if (xy.Length == 2)
			return new Vector3 (float.Parse (xy[0]), float.Parse (xy[1]), 0);
		var target = GameObject.Find (where) ?? throw new FormatException ("no object named " + where);
		return Camera.main.WorldToScreenPoint (target.transform.position);
	}

	static bool Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
			if (scene == "bath") {
				// Stand in for the scene's cue animations, which are not code.
				Cue ("btnSpongAnim", "sponge", g => g.AddComponent<Spong> ());
				Cue ("showerAnim", "shower", g => g.AddComponent<Shower> ().drop = drop);
			}
			var level = Application.levelToLoad;
			Application.levelToLoad = null;
			if (level != null && !Load (level))
				return false;
		}
		return true;
	}

	// Once the cue shows, the named object, if it is still there, starts its behaviour.
	static void Cue (string cue, string name, Action<GameObject> start) {
		var target = GameObject.Find (name);
		if (GameObject.Find (cue).renderer.enabled && target != null && target.GetComponent<MonoBehaviour> () == null)
			start (target);
	}

	// Builds a scene; false, with a message, for a level that is not part of this code.
	public static bool Load (string level) {
		// The level's objects go, and the sounds they play stop with them.
		foreach (var sound in GameObject.scene.SelectMany (g => g.GetComponents<AudioSource> ()).Where (s => s.isPlaying))
			Console.WriteLine ("AudioSource cut off: " + sound.name);
		if (level != "ribbonroom" && level != "kittyToy" && level != "bath") {
			Console.WriteLine ("level " + level + " is not part of this code; stopping");
			return false;
		}
		scene = level;
		GameObject.scene.Clear ();
		new GameObject ("Main Camera").AddComponent<Camera> ();
		foreach (var pose in new[] { "puppy1a", "puppy1b", "puppy2a", "puppy2b" })
			Sprite (pose, 0, -1, pose == "puppy1a", 2, 2);
		if (level == "bath")
			Bath ();
		else
			Room (level == "ribbonroom" ? "Ribbon" : "Toy");
		return true;
	}

	static void Room (string kind) {
		var room = new GameObject (kind + "room");
		if (kind == "Ribbon")
			room.AddComponent<Ribbonroom> ();
		else
			room.AddComponent<Toyroom> ();
		room.AddComponent<AudioSource> ().clip = new AudioClip { length = 0.3f };
		for (int i = 1; i < 7; i++) {
			Sprite ("cap" + i, 0, 1.5f, false);
			Sprite ("optic" + i, 0, 0.3f, false);
			Sprite ("ribbon" + i, 0, -0.3f, false);
			Sprite ("message" + i, 0, 4, false);
			if (kind == "Toy")
				Sprite ("toy" + i, 2, -2, false);
			Sprite ("btn" + kind + i, -5.5f, 5.25f - 1.5f * i, true, 0.6f, 0.6f, true);
		}
		Sprite ("btnNext", 5.5f, -4, false, 0.8f, 0.4f, true);
	}

	static void Bath () {
		for (int i = 1; i < 11; i++)
			Sprite ("Jhag-" + i, 0, -1, false, 2, 1.5f, i == 1).tag = i == 1 ? "jhag" : "Untagged";
		var bottle = Sprite ("shampoo", -5, -3, true, 0.5f, 1, true);
		bottle.AddComponent<Rigidbody2D> ();
		bottle.AddComponent<Shampoo> ().bubble = Prefab (Sprite ("bubble", 0, 0, true, 0.3f, 0.3f));
		Sprite ("shampoo-pos", -2, 3, true, 0.5f, 0.5f, true);
		Sprite ("drop_pos", -2, 2, false);
		Sprite ("btnSpongAnim", 5, 4, false);
		Sprite ("sponge", 5, 0, true, 0.7f, 0.5f, true).AddComponent<Rigidbody2D> ();
		Sprite ("showerAnim", 5, 4, false);
		Sprite ("shower", 0, 4.5f, true, 1, 0.5f);
		drop = Prefab (Sprite ("drop", 0, 0, true, 0.1f, 0.1f, true));
		drop.AddComponent<Rigidbody2D> ().gravityScale = 1;
		drop.AddComponent<selfDestruct> ();
		for (int i = 1; i < 20; i++)
			Sprite ("drop-pos" + i, 0.2f * i - 2, 3.5f, false);
		Sprite ("dropfall-pos", 0, -4.5f, false, 7, 0.3f, true);
		Sprite ("btnNext", 5.5f, -3.5f, false, 0.8f, 0.4f, true);
	}

	// A blank placeholder sprite; its extents also make its collider's box.
	static GameObject Sprite (string name, float x, float y, bool shown, float width = 0.5f, float height = 0.5f, bool collider = false) {
		var sprite = new GameObject (name);
		sprite.transform.position = new Vector3 (x, y, 0);
		var renderer = sprite.AddComponent<Renderer> ();
		renderer.enabled = shown;
		renderer.bounds.extents = new Vector3 (width, height, 0);
		if (collider)
			sprite.AddComponent<Collider2D> ();
		return sprite;
	}

	static GameObject Prefab (GameObject original) {
		GameObject.scene.Remove (original);
		return original;
	}
}
