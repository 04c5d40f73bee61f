using UnityEngine;

// The pause window
public class MPause : MonoBehaviour {

	public static bool shown;

	void Awake () {
		shown = false;
	}

	// The back key opens and closes it
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			shown = !shown;
			GetComponent<TextMesh> ().text = shown ? "Pause" : "";
		}
	}
}
