/*
 * Trigger volume that reacts to vehicles entering it, but only in morning or evening time of day.
 * In the morning it sets the headlamps of AI, player and opponent vehicles to switchOn, and for
 * the player in either mode it can also enter or leave tunnel lighting.
 */
using UnityEngine;

public class LightSwitcher : MonoBehaviour {

	public bool switchOn;
	public bool envLightReduce;
	public bool envLightResume;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		// Outside morning and evening nothing below runs, whatever layer entered.
		bool is_morning_mode = GameScenario.Instance.TimeOfDayType == GameScenario.ETimeOfDayType.eMORNING;
		bool is_evening_mode = GameScenario.Instance.TimeOfDayType == GameScenario.ETimeOfDayType.eEVENING;
		
		if(is_morning_mode || is_evening_mode) {
			if (other.gameObject.layer == Config.Layers.AIVehicleLayer) {
				if(is_morning_mode) {
					var ai_vehicle = VehicleManager.GetAIVehicleByCollider(other);
					if( null != ai_vehicle ) {
						var current_lamp_state = ai_vehicle.LampState();
						// The lamps are toggled only when their state differs from switchOn, so an
						// AI vehicle already in the wanted state gets no call.
						if(switchOn && (false == current_lamp_state)) {
							ai_vehicle.OpenLamps(true);
						}
						if(false == switchOn && current_lamp_state) {
							ai_vehicle.OpenLamps(false);
						}
					}
				}
			}
			else if(other.gameObject.layer == Config.Layers.PlayerVehicleLayer) {
				// morning
				if(is_morning_mode) {
					VehicleManager.PlayerVehicleInterface.SetLights(switchOn);
				}
				// time of day
				if (envLightReduce) {
					TimeOfDayManager.Instance.SetTunnel(true, is_evening_mode ? 1 : 0);
				}
				else if (envLightResume) {
					TimeOfDayManager.Instance.SetTunnel(false, is_evening_mode ? 1 : 0);
				}
			}
			else if(other.gameObject.layer == Config.Layers.OpponentVehicleLayer) {
				if(is_morning_mode) {
					VehicleManager.OpponontVehicleController.SetLamp(switchOn);
				}
			}
		}
	}
}
