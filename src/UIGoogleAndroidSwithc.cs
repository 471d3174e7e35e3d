/*
 * Shows or hides its GameObject on Awake according to IsAndroid.
 */
using UnityEngine;

public class UIGoogleAndroidSwithc : MonoBehaviour {
	public bool IsAndroid = true;

	// Use this for initialization
	void Awake () {
		Switch();
	}

	void Switch () {
		gameObject.SetActive(IsAndroid);
	}
}
