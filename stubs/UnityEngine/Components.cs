// A stand-in for the Unity engine: the components, input and resources that the game calls.
using System;
using System.IO;

namespace UnityEngine;

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float drag;

	public void AddForce (Vector2 force) {
		velocity = velocity + force * Time.deltaTime;
	}
}

public class Animator : Component {
	// The state last played
	public string state;

	public void Play (string name) {
		state = name;
	}
}

public class AudioSource : Component {
	public bool isPlaying;

	public void PlayDelayed (float delay) {
		Scene.After (delay, () => isPlaying = true);
	}
}

public class TextMesh : Component {
	public string text;
}

public class Collider2D : Component {
	public bool enabled = true;
}

public class BoxCollider2D : Collider2D { }

public class Collision2D {
	public GameObject gameObject;
}

public class Sprite : Object { }

public class SpriteRenderer : Component {
	public Sprite sprite;
}

public class Camera : Component {
	public static Camera main => GameObject.Find ("Main Camera").GetComponent<Camera> ();

	// 800 × 600 pixels around the camera, 50 to a unit
	public Vector3 ScreenToWorldPoint (Vector3 p) => transform.position + new Vector3 ((p.x - 400) / 50, (p.y - 300) / 50);
}

public enum KeyCode { None, Escape }

// Set by the host
public static class Input {
	public static Vector3 mousePosition;
	public static bool down, held;
	public static KeyCode key;

	public static bool GetMouseButtonDown (int button) => down;
	public static bool GetMouseButton (int button) => held;
	public static bool GetKeyDown (KeyCode k) => key == k;
}

public static class Resources {
	// Null where the image is not under Resources beside the program
	public static T Load<T> (string path) where T : Object, new () => File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
}
