// The start: it does the engine's part, laying out one level and playing it from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Level {

	static GameObject hero;

	static void Main () {
		Load ();
		Console.WriteLine (Show ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (string.IsNullOrWhiteSpace (line))
				continue;
			Play (line);
			Console.WriteLine (Show ());
		}
	}

	// Every object that the hero can meet has a tag and a collider
	static GameObject Add (string name, float x, float y, string tag = null) {
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y);
		if (tag != null) {
			o.tag = tag;
			o.AddComponent<BoxCollider2D> ();
		}
		return o;
	}

	static void Enemy<T> (string name, float x, string front) where T : MonoBehaviour, new () {
		var o = Add (name, x, -3, "Aback");
		o.AddComponent<Rigidbody2D> ().drag = 1;
		o.AddComponent<Animator> ();
		o.AddComponent<T> ();
		// Its front stands 1 left of it and 1 up
		Add (name + "Front", -1, 1, front).transform.parent = o.transform;
	}

	// Lays out the level in an empty scene and runs its first frame, which starts the scripts
	public static void Load () {
		Scene.Clear ();
		Add ("Main Camera", 0, 0).AddComponent<Camera> ();
		Add ("Game", 0, 0).AddComponent<Game> ();
		Add ("ScoreShuriken", -7, 5).AddComponent<TextMesh> ();
		Add ("JumpSnd", 0, 0).AddComponent<AudioSource> ().gameObject.AddComponent<MSound> ();
		Add ("Weapon", 0, 0).AddComponent<AudioSource> ().gameObject.AddComponent<MSound> ();
		Add ("Finish", 0, 0).AddComponent<TextMesh> ().gameObject.AddComponent<MFinish> ();
		Add ("Pause", 0, 0).AddComponent<TextMesh> ().gameObject.AddComponent<MPause> ();
		hero = Add ("Hero", -4, -3);
		hero.AddComponent<Rigidbody2D> ().drag = 5;
		hero.AddComponent<Animator> ();
		var script = hero.AddComponent<Hero> ();
		script.borderLeft = Add ("BorderLeft", 0, 0).transform;
		script.back = Add ("Back", 0, 0).transform;
		// The arrow is a prefab, not in the scene
		script.arrow = Add ("Arrow", 0, 0, "Arrow");
		script.arrow.AddComponent<Rigidbody2D> ();
		Scene.objects.Remove (script.arrow);
		for (int i = 1; i <= 3; i++)
			Add ("Shuriken" + i, 2 * i, -1, "Shuriken");
		Add ("House", 40, -3, "House");
		Add ("Trap", 16, -3, "Trap").AddComponent<SpriteRenderer> ().gameObject.AddComponent<MSprite> ();
		Add ("End", 0, -10, "End");
		Enemy<Swordsman> ("Swordsman", 10, "Front");
		Enemy<Archer> ("Archer", 30, "FrontArcher");
		Scene.Frame ();
	}

	// One input line: an action, then its frames
	public static void Play (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		bool touch = w[0] == "touch", mouse = w[0] == "click" || w[0] == "hold";
		if (touch || w[0] == "hit") {
			// Only a collider that is on meets the hero
			var other = GameObject.Find (w[1])?.GetComponent<Collider2D> ();
			if (other != null && other.enabled)
				hero.SendMessage (touch ? "OnTriggerEnter2D" : "OnCollisionEnter2D", touch ? other : new Collision2D { gameObject = other.gameObject });
			return;
		}
		if (mouse)
			Input.mousePosition = new Vector3 (float.Parse (w[1]), float.Parse (w[2]));
		int frames = w[0] == "wait" ? int.Parse (w[1]) : w[0] == "hold" ? int.Parse (w[3]) : 1;
		for (int i = 0; i < frames; i++) {
			Input.held = mouse;
			Input.down = mouse && i == 0;
			Input.key = w[0] == "back" ? KeyCode.Escape : KeyCode.None;
			Scene.Frame ();
		}
		Input.held = Input.down = false;
		Input.key = KeyCode.None;
	}

	// The scene, an object a line
	public static string Show () => string.Join ("\n", Scene.objects.Select (o => $"{o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}) "
		+ $"{o.GetComponent<Animator> ()?.state}{o.GetComponent<TextMesh> ()?.text}{o.GetComponent<SpriteRenderer> ()?.sprite?.name}"
		+ (o.GetComponent<AudioSource> ()?.isPlaying == true ? "plays" : "")));
}
