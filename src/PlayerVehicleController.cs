using System;
using System.Collections.Generic;
using Config;
using UnityEngine;

/// <summary>
/// Drives the player's vehicle: throttle, brakes, steering, gears and nitro, with the race
/// counters the game reads back.
/// </summary>
public class PlayerVehicleController : MonoBehaviour, IVehicleControlInterface
{
	public enum EAutomaticGearMode
	{
	}

	public Transform LateralRotationPoint;
	public Transform LongitudalRotationPoint;
	public Transform SteeringRotationPoint;

	private int mCameraMode;

	public event Action OnConeHitEvent;
	public event Action<Vector3, List<CollisionInfo>, bool> OnCrashEvent;
	public event Action OnDriftFailedEvent;
	public event Action OnVehicleStoppedEvent;
	public event Action<bool> OnOverTakeEvent;
	public event Action<int> OnShiftGearEvent;
	public event Action<float> OnTurboDischargedEvent;
	public event Action<bool> OnIntendedDirectionChangedEvent;
	public event Action<bool> OnReverseLineEvent;
	public event Action<bool> OnHighSpeedEvent;
	public event Action<bool> OnNitroAvailableEvent;
	public event Action<bool> OnNitroEvent;

	public int CameraMode
	{
		get
		{
			return mCameraMode;
		}
		set
		{
			mCameraMode = value;
		}
	}

	public bool Crashed
	{
		get
		{
			return false;
		}
	}

	public IVehicleSetupInterface VehicleSetup
	{
		get
		{
			return null;
		}
	}

	public void ResetVehicle(bool aResetSpeed)
	{
	}

	public void InitVehicle(bool aResetSpeed)
	{
	}

	public void SetDeltaTransform(Vector3 aDelta)
	{
	}

	public void SetGear(int aGear, bool aSilent)
	{
	}

	public void SetThrottle(float aThrottle)
	{
	}

	public void SetBrake(float aBrake)
	{
	}

	public bool GetBrakeLights()
	{
		return false;
	}

	public void SetExtraBrake(float aExtraBrake)
	{
	}

	public void SetHandBrake(float aHandBrake)
	{
	}

	public void SetSteer(float aSteer)
	{
	}

	public float GetSteer()
	{
		return 0f;
	}

	public void SetIncrementGear(bool aGear)
	{
	}

	public void SetDecrementGear(bool aGear)
	{
	}

	public void SetAutomaticGearMode(EAutomaticGearMode aMode)
	{
	}

	public void SetAutomaticTransmission(bool aAutomatic)
	{
	}

	public void SetSelector(bool aEnabled)
	{
	}

	public bool GetSelector()
	{
		return false;
	}

	public void SetLights(bool aEnabled)
	{
	}

	public bool LampState()
	{
		return false;
	}

	public bool GetNitroUsed()
	{
		return false;
	}

	public void UseNitro(bool aUse)
	{
	}

	public bool UsingNitro()
	{
		return false;
	}

	public void SetNitroLevel(float aLevel)
	{
	}

	public float GetNitroLevel()
	{
		return 0f;
	}

	public bool GetExhaustFireActive()
	{
		return false;
	}

	public bool GetExplosionActive()
	{
		return false;
	}

	public void SetAutoShiftGearFromThrottleAndBrake(bool aValue)
	{
	}

	public void ResetCounters()
	{
	}

	public void StartRace(bool aResetDistanceMeter = true)
	{
	}

	public void PauseRace(bool aApplyMinimumSpeed = false)
	{
	}

	public float GetRPM()
	{
		return 0f;
	}

	public float GetMaxReachedSpeed()
	{
		return 0f;
	}

	public float GetSpeed()
	{
		return 0f;
	}

	public float GetSpeedMs()
	{
		return 0f;
	}

	public float GetLateralSpeedMs()
	{
		return 0f;
	}

	public float GetSignedSpeed()
	{
		return 0f;
	}

	public int GetGear()
	{
		return 0;
	}

	public bool IsAutomaticTransmission()
	{
		return false;
	}

	public string GetGearStr()
	{
		return string.Empty;
	}

	public float GetMaxRPM()
	{
		return 0f;
	}

	public float GetRedLineRPM()
	{
		return 0f;
	}

	public float GetGaugeMaxRPM()
	{
		return 0f;
	}

	public int GetDistanceMeters()
	{
		return 0;
	}

	public int GetCollisionCount()
	{
		return 0;
	}

	public void SetParticleEmissionsEnabled(bool aEnabled)
	{
	}

	public void SetPartsEnabledState(int aType)
	{
	}

	public Vector3 GetSize()
	{
		return Vector3.zero;
	}

	public Vector3 GetAcceleration()
	{
		return Vector3.zero;
	}

	public CameraFollowData GetCameraFollowData()
	{
		return null;
	}

	public Transform GetDriverTransform()
	{
		return null;
	}

	public Transform GetHoodTransform()
	{
		return null;
	}

	public Transform GetBackTransform()
	{
		return null;
	}

	public Transform GetTopCamTransform()
	{
		return null;
	}

	public Transform GetTrasnform()
	{
		return transform;
	}

	public float GetInstantReverseLineSeconds()
	{
		return 0f;
	}

	public float GetTotalReverseLineSeconds()
	{
		return 0f;
	}

	public float GetInstantHighSpeedSeconds()
	{
		return 0f;
	}

	public float GetTotalHighSpeedSeconds()
	{
		return 0f;
	}

	public int GetTotalOvertake()
	{
		return 0;
	}

	public VehiclePerformanceData PerformanceSimulation(float aDT, float aMaxSeconds)
	{
		return null;
	}

	public VehiclePerformanceData CarrierPerformanceSimulation(float aDT)
	{
		return null;
	}

	public BoxCollider GetMainCollider()
	{
		return null;
	}
}
