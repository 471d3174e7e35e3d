using UnityEngine;

/// <summary>
/// The opponent's vehicle in a multiplayer race, moved by the states the other side sends.
/// </summary>
public class OpponentVehicleController : MonoBehaviour
{
	public Transform LateralRotationPoint;
	public Transform LongitudalRotationPoint;
	public Transform SteeringRotationPoint;

	public void SetLamp(bool aOn)
	{
	}
}
