using UnityEngine;

/// <summary>
/// The engine and gearbox of the player's vehicle: RPM, torque and power with their upgrades,
/// and the data shown in the garage.
/// </summary>
public class EngineSimulator : MonoBehaviour
{
	/// <summary>
	/// Metric horsepower from torque (Nm) and RPM: P = T * RPM * 2pi / 60 / 735.5.
	/// </summary>
	private const float TorqueRPMPerHP = 7023.5f;
	/// <summary>
	/// Each step of FinalGearRatioShortness makes the final drive 2% shorter.
	/// </summary>
	private const float ShortnessStep = 0.02f;
	/// <summary>
	/// Share of the peak torque the curve gives at MinEngineRPM and at MaxEngineRPM.
	/// </summary>
	private const float MinRPMTorqueShare = 0.6f;
	private const float MaxRPMTorqueShare = 0.75f;

	public float RPM;
	public float MinEngineRPM = 1000f;
	public float MaxEngineRPM = 7000f;
	/// <summary>
	/// The forward gears plus two more entries: index 0 is reverse (negative), 1 neutral, then the
	/// forward gears from first.
	/// </summary>
	public float[] GearRatio = new float[] { -3.2f, 0f, 3.4f, 2.2f, 1.55f, 1.2f, 0.95f };
	public float FinalDriveRatio = 3.7f;
	public int FinalGearRatioShortness;
	/// <summary>
	/// Peak torque (Nm) without upgrades and the RPM it comes at.
	/// </summary>
	public float MaxTorque = 300f;
	public float MaxTorqueRPM = 4500f;
	/// <summary>
	/// Horsepower added by the engine upgrades.
	/// </summary>
	public float AdditionalPower;

	public string PowerRPM;
	public string TorqueRPM;
	public string EngineType;
	public string EngineCylinder;
	public string EngineSize;
	public int EngineCylinderType;
	public int EngineCylinderCount;
	public bool IsTurbo;

	private float mMotorInput;

	public float GetMotorInput()
	{
		return mMotorInput;
	}

	/// <summary>
	/// The final drive with its shortness applied.
	/// </summary>
	public float GetFinalDrive()
	{
		return FinalDriveRatio * (1f + FinalGearRatioShortness * ShortnessStep);
	}

	/// <summary>
	/// The RPM a wheel of radius aWheelRadius turning at aWheelSpeedMs gives in gear index aGearIndex,
	/// not held to the engine's limits.
	/// </summary>
	public float WheelSpeedToRPM(float aWheelSpeedMs, float aWheelRadius, int aGearIndex)
	{
		float wheelRPM = Mathf.Abs(aWheelSpeedMs) / aWheelRadius * 60f / (2f * Mathf.PI);
		return wheelRPM * Mathf.Abs(GearRatio[aGearIndex]) * GetFinalDrive();
	}

	/// <summary>
	/// Sets RPM from the wheel speed in gear index aGearIndex, between MinEngineRPM and MaxEngineRPM,
	/// and the throttle the engine gets.
	/// </summary>
	public void Tick(float aWheelSpeedMs, float aWheelRadius, int aGearIndex, float aMotorInput)
	{
		mMotorInput = aMotorInput;
		RPM = Mathf.Clamp(WheelSpeedToRPM(aWheelSpeedMs, aWheelRadius, aGearIndex), MinEngineRPM, MaxEngineRPM);
	}

	/// <summary>
	/// Torque (Nm, with the upgrades) at aRPM: rises from 60% of the peak at MinEngineRPM to the peak
	/// at MaxTorqueRPM, then falls to 75% at MaxEngineRPM.
	/// </summary>
	public float GetTorqueAt(float aRPM)
	{
		return StandartTorqueAt(aRPM) * UpgradeFactor();
	}

	public float GetTorque()
	{
		return MaxTorque * UpgradeFactor();
	}

	public float GetStandartTorque()
	{
		return MaxTorque;
	}

	public float GetPower()
	{
		return GetStandartPower() + AdditionalPower;
	}

	/// <summary>
	/// The peak of torque times RPM over the curve, in horsepower, without upgrades.
	/// </summary>
	public float GetStandartPower()
	{
		float power = 0f;
		for (float rpm = MinEngineRPM; rpm <= MaxEngineRPM; rpm += 50f)
		{
			power = Mathf.Max(power, StandartTorqueAt(rpm) * rpm / TorqueRPMPerHP);
		}
		return power;
	}

	/// <summary>
	/// aUpgrade is the horsepower the upgrades add; torque rises in the same proportion as power.
	/// </summary>
	public void ApplyAdditionalPower(int aUpgrade)
	{
		AdditionalPower = aUpgrade;
	}

	private float UpgradeFactor()
	{
		return 1f + AdditionalPower / GetStandartPower();
	}

	private float StandartTorqueAt(float aRPM)
	{
		if (aRPM <= MaxTorqueRPM)
		{
			return MaxTorque * Mathf.Lerp(MinRPMTorqueShare, 1f, (aRPM - MinEngineRPM) / (MaxTorqueRPM - MinEngineRPM));
		}
		return MaxTorque * Mathf.Lerp(1f, MaxRPMTorqueShare, (aRPM - MaxTorqueRPM) / (MaxEngineRPM - MaxTorqueRPM));
	}
}
