/*
 * Writes the result, Won n/3 or Lost, into its text and sets a static flag that Awake clears.
 */
using UnityEngine;

// The finish window
public class MFinish : MonoBehaviour {

	public static bool shown;

	void Awake () {
		shown = false;
	}

	public void Show (bool win, int stars) {
		shown = true;
		GetComponent<TextMesh> ().text = win ? "Won " + stars + "/3" : "Lost";
	}
}
