// A stand-in for the Unity engine: its objects, and the scene with the frame loop that the host calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;

	// Removes the object and its children after t seconds
	public static void Destroy (Object obj, float t = 0) {
		// Only a GameObject can be destroyed here, along with its children; Unity can also destroy
		// a single component.
		Scene.After (t, () => Scene.objects.RemoveAll (o => o.Under ((GameObject) obj)));
	}

	// Copies a GameObject with its components to a position
	public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
		// The rotation is ignored and children are not copied, unlike Unity, which applies the
		// rotation and clones the whole hierarchy.
		var from = original as GameObject;
		var copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
		foreach (var c in from.components)
			copy.Add ((Component) c.Copy ());
		copy.transform.position = position;
		return copy as T;
	}

	internal object Copy () => MemberwiseClone ();
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new ();

	public GameObject (string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		Scene.objects.Add (this);
	}

	public T AddComponent<T> () where T : Component, new () => (T) Add (new T ());

	internal Component Add (Component c) {
		c.gameObject = this;
		components.Add (c);
		Scene.Send (c, "Awake");
		return c;
	}

	/// <summary>
	/// The transform is kept outside the component list, so asking for a Transform gives null,
	/// unlike Unity.
	/// </summary>
	public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
	public T GetComponentInChildren<T> () where T : Component => Scene.objects.Where (o => o.Under (this)).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
	public T GetComponentInParent<T> () where T : Component => GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();
	public static GameObject Find (string name) => Scene.objects.Find (o => o.name == name);

	public void SendMessage (string method, object value) {
		foreach (var c in components)
			Scene.Send (c, method, value);
	}

	internal bool Under (GameObject g) => this == g || transform.parent != null && transform.parent.gameObject.Under (g);
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
}

// A child keeps its place beside its parent
public class Transform : Component {
	private Vector3 local;
	public Transform parent;
	public Vector3 localScale = new Vector3 (1, 1, 1);

	/// <summary>
	/// A child's position is its parent's plus an offset, without the parent's rotation and scale,
	/// which Unity applies.
	/// </summary>
	public Vector3 position {
		get { return parent == null ? local : parent.position + local; }
		set { local = parent == null ? value : value - parent.position; }
	}
}

public class MonoBehaviour : Component {
	internal bool started;

	public void Invoke (string method, float time) {
		Scene.After (time, () => Scene.Send (this, method));
	}
}

public static class Scene {
	public static List<GameObject> objects = new ();
	static int frame;
	static List<(int due, Action act)> timers = new ();

	// Loading a level starts from an empty scene
	public static void Clear () {
		objects.Clear ();
		timers.Clear ();
	}

	// Start, Update, what falls due, then each body moves and is slowed by its drag
	public static void Frame () {
		frame++;
		var scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		foreach (var s in scripts.Where (s => !s.started)) {
			s.started = true;
			Send (s, "Start");
		}
		foreach (var s in scripts)
			Send (s, "Update");
		foreach (var t in timers.Where (t => t.due <= frame).ToList ()) {
			timers.Remove (t);
			t.act ();
		}
		foreach (var body in objects.SelectMany (o => o.components).OfType<Rigidbody2D> ()) {
			body.transform.position += (Vector3) (body.velocity * Time.deltaTime);
			body.velocity = body.velocity * (1 - body.drag * Time.deltaTime);
		}
	}

	internal static void After (float seconds, Action act) {
		int due = frame + (int) Math.Round (seconds / Time.deltaTime);
		if (due <= frame)
			act ();
		else
			timers.Add ((due, act));
	}

	// The engine's messages are private methods called by name
	internal static void Send (object target, string method, params object[] args) => target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (target, args);
}
