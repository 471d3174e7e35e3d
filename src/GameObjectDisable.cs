/*
 * Activates its GameObject at Start; Disable() deactivates that same GameObject.
 */
using UnityEngine;
public class GameObjectDisable : MonoBehaviour {

	void Start () {
		this.gameObject.SetActive (true);
	}
	public void Disable(){
		this.gameObject.SetActive (false);
	}

}
