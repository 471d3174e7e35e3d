using UnityEngine;

/// <summary>
/// The engine and gearbox of the player's vehicle: RPM, torque and power with their upgrades,
/// and the data shown in the garage.
/// </summary>
public class EngineSimulator : MonoBehaviour
{
	public float RPM;
	public float MinEngineRPM;
	public float MaxEngineRPM;
	/// <summary>
	/// The forward gears plus two more entries.
	/// </summary>
	public float[] GearRatio = new float[0];
	public int FinalGearRatioShortness;
	public float AdditionalPower;

	public string PowerRPM;
	public string TorqueRPM;
	public string EngineType;
	public string EngineCylinder;
	public string EngineSize;
	public int EngineCylinderType;
	public int EngineCylinderCount;
	public bool IsTurbo;

	public float GetMotorInput()
	{
		return 0f;
	}

	public float GetTorque()
	{
		return 0f;
	}

	public float GetStandartTorque()
	{
		return 0f;
	}

	public float GetPower()
	{
		return 0f;
	}

	public float GetStandartPower()
	{
		return 0f;
	}

	public void ApplyAdditionalPower(int aUpgrade)
	{
	}
}
