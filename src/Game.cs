using UnityEngine;

public class Game : MonoBehaviour {

	public static Game instance;
	// An enemy has seen the hero: every enemy stops its patrol
	public bool isRun;

	void Awake () {
		instance = this;
	}

	// Ends the level with the finish window
	public void Complete (bool win, int stars) {
		GameObject.Find ("Finish").GetComponent<MFinish> ().Show (win, stars);
	}
}
