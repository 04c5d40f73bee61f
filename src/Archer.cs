/*
 * Patrols an archer left and right while Game.instance.isRun is false, a flag Start clears.
 * Whenever horizontal speed drops below 3, Update pushes it at speed 3 in its current direction
 * and flips localScale; beyond 10 units from the start point it stops, swaps direction and blocks
 * turning until AllowTurn runs.
 */
using UnityEngine;

public class Archer : MonoBehaviour {

	private Vector3 startPosition;
	private int direction;
	private bool canTurn = true;

	// Use this for initialization
	void Start () {
		Game.instance.isRun = false;
		startPosition = this.transform.position;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (3,GetComponent<Rigidbody2D>().velocity.y);
		direction = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Game.instance.isRun == false) {
			if (Mathf.Abs (GetComponent<Rigidbody2D> ().velocity.x) < 3 && direction == 0) {
					GetComponent<Rigidbody2D> ().velocity = new Vector2 (3, GetComponent<Rigidbody2D> ().velocity.y);
					transform.localScale = new Vector2 (-1, 1);
					GetComponent<Animator> ().Play ("Run");
				// This check runs only on frames where horizontal speed was under 3, since it sits
				// inside that branch.
				if (Vector3.Distance(startPosition, this.transform.position) > 10 && canTurn) {
					// Zeroing velocity lets the other branch fire next frame, pushing the archer
					// back at speed 3.
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					direction =1;
					canTurn = false;
					// canTurn stays false for 3 seconds, so later frames cannot trigger another turn.
					Invoke("AllowTurn", 3);
				}	
			} else if (Mathf.Abs (GetComponent<Rigidbody2D> ().velocity.x) < 3 && direction == 1) {
					GetComponent<Rigidbody2D> ().velocity = new Vector2 (-3, GetComponent<Rigidbody2D> ().velocity.y);
					transform.localScale = new Vector2 (1, 1);
					GetComponent<Animator> ().Play ("Run");
				if (Vector3.Distance(startPosition, this.transform.position) > 10 && canTurn) {
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					direction = 0;
					canTurn = false;
					Invoke("AllowTurn", 3);
				}
			}
		}
	}
	
	void AllowTurn(){
		canTurn = true;
	}
}
