/*
 * Drives a mouse-controlled 2D hero, and does nothing while the pause or finish screen is shown.
 * Each frame it moves the camera and backdrop with the hero, jumps toward a click above the hero
 * at most once per second, and sets a fixed run speed while the button is held below the hero.
 * Collision and trigger handlers count collected shurikens, kill enemies touched from behind and
 * report the level's result to Game.instance.Complete.
 */
using UnityEngine;

public class Hero : MonoBehaviour {

	private Vector3 mPosDown;
	public Transform borderLeft;
	public Transform back;
	/// <summary>
	/// Seconds left before a click may jump again; a jump is allowed only while it is negative.
	/// </summary>
	private float timerJump = 0;
	private int scoreShureken;
	public GameObject arrow;

	// Use this for initialization
	void Start () {
		scoreShureken = 0;
		GameObject.Find ("ScoreShuriken").GetComponent<TextMesh>().text=scoreShureken.ToString()+"/3";
	}
	
	// Update is called once per frame
	void Update () {
		//делаем сдвиг внутреннего таймера
		if(MPause.shown || MFinish.shown){
			return;
		}
		// The countdown is frozen while paused, because of the early return above.
		timerJump -= Time.deltaTime; 
		mPosDown = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Flattening the cursor point onto the hero's plane keeps camera depth out of the jump
		// direction.
		mPosDown.z = 0;
		// Если герой не двигается, запускаем анимацию остановки
		if(this.gameObject.GetComponent<Rigidbody2D>().velocity == Vector2.zero){
			this.gameObject.GetComponent<Animator>().Play("Stop");
		}
		// Двигаем камеру вместе с героем по горизонтали
		if(this.transform.position.x > borderLeft.transform.position.x){
			// The camera follows only to the right of borderLeft, so the view never scrolls past
			// that marker; z is kept at -10.
			Camera.main.transform.position = new Vector3(this.transform.position.x, Camera.main.transform.position.y, -10);
			back.transform.position = new Vector2(this.transform.position.x, back.transform.position.y);
		}
		// Двигаем камеру вместе с героем по вертикали
		if(this.transform.position.y > 0){
			// Vertical following happens only above y = 0, so the view stays put when the hero is
			// lower.
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, this.transform.position.y, -10);
			back.transform.position = new Vector2(back.transform.position.x, this.transform.position.y);
		}
		// Вызываем прыжок при щелчке мыши
		if(Input.GetMouseButtonDown(0)){
			Vector2 V=(Vector2)mPosDown - (Vector2)this.transform.position;
			if(timerJump < 0){
				if(mPosDown.y > this.transform.position.y && mPosDown.x > this.transform.position.x){
					// The force is 40*40 = 1600 along the unit direction; a click at 45 degrees
					// up-right gives about (1131, 1131).
					this.GetComponent<Rigidbody2D>().AddForce(V.normalized*40.0f*40.0f);
					this.gameObject.GetComponent<Animator>().Play("Jump");
					this.transform.localScale = new Vector2(1.0f,1.0f);
					GameObject.Find ("JumpSnd").GetComponent<MSound> ().play (0f);
				} else if(mPosDown.y > this.transform.position.y && mPosDown.x < this.transform.position.x){
					this.GetComponent<Rigidbody2D>().AddForce(V.normalized*40.0f*40.0f);
					this.gameObject.GetComponent<Animator>().Play("Jump");
					this.transform.localScale = new Vector2(-1.0f,1.0f);
					GameObject.Find ("JumpSnd").GetComponent<MSound> ().play (0f);
				}
				// This is reset even when the click was below the hero and no jump happened.
				timerJump = 1.0f;
			}
		}
		// Вызываем ускорение при удержании мыши
		if(Input.GetMouseButton(0)){
			// A cursor exactly level with the hero, or at exactly its x, changes nothing; vertical
			// velocity is kept.
			if(mPosDown.y < this.transform.position.y){
				if(mPosDown.x < this.transform.position.x){
					this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-20.0f,this.gameObject.GetComponent<Rigidbody2D>().velocity.y);
					this.gameObject.GetComponent<Animator>().Play("Run");
					this.transform.localScale = new Vector2(-1.0f,1.0f);
				} else if(mPosDown.x > this.transform.position.x){
					this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(20.0f,this.gameObject.GetComponent<Rigidbody2D>().velocity.y);
					this.gameObject.GetComponent<Animator>().Play("Run");
					this.transform.localScale = new Vector2(1.0f,1.0f);
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		// Если герой не двигается, запускаем анимацию
		if(this.gameObject.GetComponent<Rigidbody2D>().velocity == Vector2.zero){
			this.gameObject.GetComponent<Animator>().Play("Stop");
		}
		if(coll.gameObject.tag == "Aback"){
			GameObject.Find ("Weapon").GetComponent<MSound> ().play (0f);
			this.GetComponent<Animator>().Play("Attack");
			// The collider is turned off first so the dying enemy cannot be hit again during the
			// 0.1 s before it is destroyed.
			coll.gameObject.GetComponentInChildren<BoxCollider2D>().enabled = false;
			coll.gameObject.GetComponent<Animator>().Play("Dead");
			Destroy(coll.gameObject,0.1f);
		} else if(coll.gameObject.tag == "House"){
			// Zero shurikens reports failure and one to three report success; any higher count
			// calls nothing.
			if(scoreShureken == 0){
				Game.instance.Complete (false, scoreShureken);
			} else if(scoreShureken == 1){
				Game.instance.Complete (true, scoreShureken);
			} else if(scoreShureken == 2){
				Game.instance.Complete (true, scoreShureken);
			} else if(scoreShureken == 3){
				Game.instance.Complete (true, scoreShureken);
			}
		}
	}

	// Используется в момент триггер события
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Shuriken"){
			scoreShureken++;
			Destroy(other.gameObject);
			GameObject.Find ("ScoreShuriken").GetComponent<TextMesh>().text=scoreShureken.ToString()+"/3";
		} else if(other.gameObject.tag == "Front"){
			Game.instance.isRun = true;
			other.gameObject.GetComponentInParent<Animator>().Play("Attack");
			// Untagging the parent stops this enemy from triggering again.
			other.gameObject.transform.parent.gameObject.tag = "Untagged";
			Invoke("OnCompleteInvoke",0.1f);
		} else if(other.gameObject.tag == "FrontArcher"){
			Game.instance.isRun = true;
			other.gameObject.GetComponentInParent<Animator>().Play("Attack");
			GameObject obj = Instantiate(arrow, other.transform.position, Quaternion.identity)as GameObject;
			// The force scales with the distance to the hero, so a farther archer fires harder.
			obj.GetComponent<Rigidbody2D>().AddForce((this.transform.position - other.transform.position)*100f);
			other.gameObject.transform.parent.gameObject.tag = "Untagged";
		} else if(other.gameObject.tag == "Arrow"){
			Game.instance.Complete (false, 0);
		} else if(other.gameObject.tag == "Trap"){
			other.gameObject.GetComponent<MSprite>().src = "img/lovushka2_2";
			Game.instance.Complete (false, 0);
		} else if(other.gameObject.tag == "End"){
			Game.instance.Complete (false, 0);
		}
	}

	/// <summary>
	/// Called by name through Invoke in the "Front" branch, so renaming it needs that string
	/// changed too.
	/// </summary>
	void OnCompleteInvoke(){
		Game.instance.Complete (false, 0);
	}

}
