using UnityEngine;

/// <summary>
/// Base of the screens: show switches the screen's object on, hide switches it off.
/// </summary>
public class Gui : MonoBehaviour {

	public void show () {
		gameObject.SetActive (true);
	}

	public void hide () {
		gameObject.SetActive (false);
	}
}
