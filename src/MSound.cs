using UnityEngine;

public class MSound : MonoBehaviour {

	// Plays its object's sound after delay seconds
	public void play (float delay) {
		GetComponent<AudioSource> ().PlayDelayed (delay);
	}
}
