/*
 * Each frame, shows the target object unless the player's stored camera mode is Outside, and hides
 * it in that view.
 */
using UnityEngine;

public class SideParticleEnableDisable : MonoBehaviour {

    public Transform EnableDisableObject;

	// Update is called once per frame
	void Update () {
        EnableDisableObject.gameObject.SetActive(CameraController.ECameraMode.Outside != (CameraController.ECameraMode)DRAVATROSingletone<PlayerData>.Instance.CameraMode); 
	}
}
