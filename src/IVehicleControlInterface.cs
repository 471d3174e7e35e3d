/*
 * Contract for the player vehicle's controls, telemetry and race lifecycle. Setters feed in
 * steering, throttle, brakes, gears, lights and nitro. Getters read back speed, RPM, gear,
 * distance, timers and camera anchor transforms. Events report crashes, overtakes, gear shifts,
 * nitro, and reverse-line or high-speed changes. It repeats every signature of
 * IVehicleStatusInterface without inheriting it, so an implementation must declare both interfaces
 * for one object to serve as either.
 */
using System;
using System.Collections.Generic;
using Config;
using UnityEngine;

public interface IVehicleControlInterface
{
    event Action OnConeHitEvent;
    /// <summary>
    /// A crash reports a Vector3, a list of CollisionInfo entries and a bool.
    /// </summary>
    event Action<Vector3, List<CollisionInfo>, bool> OnCrashEvent;
    event Action OnDriftFailedEvent;
    event Action OnVehicleStoppedEvent;
    event Action<bool> OnOverTakeEvent;
    event Action<int> OnShiftGearEvent;
    event Action<float> OnTurboDischargedEvent;
    event Action<bool> OnIntendedDirectionChangedEvent;
    event Action<bool> OnReverseLineEvent;
    event Action<bool> OnHighSpeedEvent;
    event Action<bool> OnNitroAvailableEvent;
    event Action<bool> OnNitroEvent;

    void ResetVehicle(bool resetSpeed);
    void InitVehicle(bool resetSpeed);

    void SetDeltaTransform(Vector3 aDelta);
    void SetGear(int gear, bool silent);
    void SetThrottle(float aThrottle);
    void SetBrake(float aBrake);
    bool GetBrakeLights();

    void SetExtraBrake(float aExtraBrake);
    void SetHandBrake(float aHandBrake);
    void SetSteer(float aSteer);
    float GetSteer();

    void SetIncrementGear(bool aGear);
    void SetDecrementGear(bool aGear);
    void SetAutomaticGearMode(PlayerVehicleController.EAutomaticGearMode aMode);
    void SetAutomaticTransmission(bool aAutomatic);

    void SetSelector(bool enabled);
    bool GetSelector();

    void SetLights(bool enabled);
    bool LampState();

    bool GetNitroUsed();
    void UseNitro(bool aUse);
    bool UsingNitro();
    void SetNitroLevel(float aLevel);
    float GetNitroLevel();

    bool GetExhaustFireActive();
    bool GetExplosionActive();

    void SetAutoShiftGearFromThrottleAndBrake(bool aValue);

    void ResetCounters();
    /// <summary>
    /// resetDistanceMeter defaults to true, so pass false explicitly to keep the reset off.
    /// </summary>
    void StartRace(bool resetDistanceMeter = true);
    /// <summary>
    /// applyMinimumSpeed defaults to false.
    /// </summary>
    void PauseRace(bool applyMinimumSpeed = false);

    float GetRPM();
    float GetMaxReachedSpeed();
    float GetSpeed();
    /// <summary>
    /// Mesafe / Saniye
    /// </summary>
    float GetSpeedMs();
    float GetLateralSpeedMs();
    float GetSignedSpeed();
    int GetGear();
    bool IsAutomaticTransmission();
    string GetGearStr();
    float GetMaxRPM();
    float GetRedLineRPM();
    float GetGaugeMaxRPM();
    int GetDistanceMeters();

    int GetCollisionCount();

    void SetParticleEmissionsEnabled(bool enabled);

    /// <summary>
    /// CameraMode is read-write, unlike the read-only Crashed flag below.
    /// </summary>
    int CameraMode { get; set; }

    bool Crashed { get; }

    void SetPartsEnabledState(int type);

    Vector3 GetSize();
    Vector3 GetAcceleration();

    CameraFollowData GetCameraFollowData();

    Transform GetDriverTransform();
    Transform GetHoodTransform();
    Transform GetBackTransform();
    Transform GetTopCamTransform();
    /// <summary>
    /// GetTrasnform must be spelled exactly as declared for implementations to satisfy the
    /// interface.
    /// </summary>
    Transform GetTrasnform();

    float GetInstantReverseLineSeconds();
    float GetTotalReverseLineSeconds();
    float GetInstantHighSpeedSeconds();
    float GetTotalHighSpeedSeconds();
    int GetTotalOvertake();

    /// <summary>
    /// Takes a step size dT and a MaxSeconds limit. The carrier variant below takes only dT, and
    /// both return VehiclePerformanceData.
    /// </summary>
    VehiclePerformanceData PerformanceSimulation(float dT, float MaxSeconds);
    VehiclePerformanceData CarrierPerformanceSimulation(float dT);

    /// <summary>
    /// Exposes the IVehicleSetupInterface upgrade and tuning data for this vehicle.
    /// </summary>
    IVehicleSetupInterface VehicleSetup { get; }

    BoxCollider GetMainCollider();
}
