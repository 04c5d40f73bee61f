// A stand-in for the Unity engine: the vectors, maths and time that the game calls.
using System;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) { this.x = x; this.y = y; }

	public static Vector2 zero => new Vector2 (0, 0);
	/// <summary>
	/// A zero vector gives NaN components here, since no length check is made, unlike Unity, which
	/// returns a zero vector when the length is too small.
	/// </summary>
	public Vector2 normalized => this * (1 / (float) Math.Sqrt (x * x + y * y));

	public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
	public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
	public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
	// Equal within a small tolerance, as the engine's are
	public static bool operator == (Vector2 a, Vector2 b) { var d = a - b; return d.x * d.x + d.y * d.y < 1e-10f; }
	public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
	public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public static float Distance (Vector3 a, Vector3 b) { var d = a - b; return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
}

public struct Quaternion {
	public static Quaternion identity;
}

public static class Mathf {
	public static float Abs (float f) => Math.Abs (f);
}

public static class Time {
	// One fixed step a frame
	public static float deltaTime => 0.02f;
}
