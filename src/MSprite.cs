using UnityEngine;

public class MSprite : MonoBehaviour {

	// Shows the image at that path under Resources
	public string src {
		get;
		set {
			field = value;
			GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (value);
		}
	}
}
