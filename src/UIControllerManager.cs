/*
 * Toggles which control set and gear buttons are shown, and resets every steering wheel on
 * request.
 */
using UnityEngine;

public class UIControllerManager : MonoBehaviour {
	
	public GameObject[] ManualGearButtons;
	
	public GameObject[] Controllers;
	public UISteeringWheel[] SteeringWheels;

	void Start () {
	
	}


	public void Reset(){
		foreach(UISteeringWheel w in SteeringWheels){
			w.Reset();	
		}
	}
	 
	/// <summary>
	/// Activates only Controllers[mode]; an out-of-range mode such as -1 hides every controller.
	/// </summary>
	public void SetControllerMode(int mode){
		for(int i = 0; i < Controllers.Length; i++){
			Controllers[i].SetActive(i == mode);	
		}
	}
	
	public void SetGearboxUIController(bool aIsAutomaticGear){
		foreach(GameObject manualButtons in ManualGearButtons){
			manualButtons.SetActive(!aIsAutomaticGear);
		}
	}
}
