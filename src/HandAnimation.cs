/*
 * Swings a UI element 10 units left of its starting anchored x and back, in an endless ping-pong
 * loop. A "Hoe" hand hides once the saved Hoe level is non-zero, and a "Wish 1" hand restarts its
 * loop on each enable.
 */
using UnityEngine;

public class HandAnimation : MonoBehaviour {

	private float ini_pos_x;
	private float anim_speed = 0.003f;
	public string key;

	void Awake () {
		ini_pos_x = this.GetComponent<RectTransform> ().anchoredPosition.x;
		if (key == "Hoe") {
			anim_speed = 0.003f;
		} else if (key == "Wish 1") {
			anim_speed = 0.3f;
		}
	}

	void Start () {
		LeanTween.cancel (gameObject);
		// The third argument is a duration in seconds, so a larger anim_speed gives a slower
		// swing.
		LeanTween.moveX (this.GetComponent<RectTransform> (), ini_pos_x - 10f, anim_speed).setLoopPingPong ();
	}

	void OnEnable() {
		if (key == "Hoe" && (AppPlayerPrefs.getValue ("Hoe_level", AppPlayerPrefs.PARAM_TYPE.INT) != "0")) 
		{
			this.gameObject.SetActive (false);
			return;
		}
		if (key == "Wish 1") 
		{
			LeanTween.cancel (gameObject);
			LeanTween.moveX (this.GetComponent<RectTransform> (), ini_pos_x - 10f, anim_speed).setLoopPingPong ();
		}
	}

	void Update () {
	
	}
}
