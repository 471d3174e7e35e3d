using System;
using System.Collections.Generic;
using Config;
using UnityEngine;

/// <summary>
/// Drives the player's vehicle: throttle, brakes, steering, gears and nitro, with the race
/// counters the game reads back. With no physics engine it moves its own transform: forward
/// along z, the road's direction, and across the lanes along x. Contacts with the traffic come
/// through trigger messages from the colliders VehicleManager maps to AI vehicles.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(EngineSimulator))]
[RequireComponent(typeof(WheelController))]
[RequireComponent(typeof(PlayerVehicleSetup))]
[RequireComponent(typeof(CarEntity))]
public class PlayerVehicleController : MonoBehaviour, IVehicleControlInterface
{
	public enum EAutomaticGearMode
	{
		/// <summary>
		/// Shifts up at the engine's maximum RPM.
		/// </summary>
		eNormal,
		/// <summary>
		/// Shifts up at three quarters of the engine's RPM range.
		/// </summary>
		eEconomy,
	}

	private const float KmhPerMs = 3.6f;
	private const float Gravity = 9.81f;
	private const float HundredKmhMs = 100f / KmhPerMs;
	private const float SixtyMphMs = 96.56064f / KmhPerMs;
	private const float LaneHalfWidth = 1.8f;
	/// <summary>
	/// Below this speed (m/s) the car counts as standing, for the shifts from the pedals.
	/// </summary>
	private const float StopSpeedMs = 0.5f;
	private const float DownShiftRPMShare = 0.3f;
	private const float EconomyUpShiftRPMShare = 0.75f;
	/// <summary>
	/// Sideways speed the steering can give, as a share of the forward speed.
	/// </summary>
	private const float LateralSpeedShare = 0.25f;
	private const float PerformanceDT = 0.02f;
	private const float CarrierSimulationSeconds = 600f;
	private const int LastDistanceMark = 20000;
	/// <summary>
	/// Air drag: force (N) = DragCoefficient * speed^2.
	/// </summary>
	private const float DragCoefficient = 0.4f;
	/// <summary>
	/// Rolling resistance as a share of the car's weight.
	/// </summary>
	private const float RollingResistance = 0.015f;
	private const float DrivetrainEfficiency = 0.85f;
	/// <summary>
	/// Newtons of braking force per unit of the setup's Brake; the hand brake gives HandBrakeShare of it.
	/// </summary>
	private const float BrakeForcePerUnit = 50f;
	private const float HandBrakeShare = 0.6f;
	private const float MaxLateralSpeedMs = 6f;
	private const float OppositeLineMinSpeedKmh = 50f;
	/// <summary>
	/// The speed PauseRace(true) keeps at least, for the restart.
	/// </summary>
	private const float MinimumSpeedKmh = 50f;
	private const float NitroPowerFactor = 1.5f;
	/// <summary>
	/// Seconds a full nitro level lasts.
	/// </summary>
	private const float NitroSeconds = 5f;
	/// <summary>
	/// Degrees the steering point turns at full steer; the body's roll and pitch in degrees per
	/// m/s² of sideways and forward acceleration.
	/// </summary>
	private const float SteeringDegrees = 60f;
	private const float RollDegreesPerMs2 = 0.5f;
	private const float PitchDegreesPerMs2 = 0.3f;

	/// <summary>
	/// Turned as the car drives: the roll about z, the pitch about x, the steer about y, as
	/// OpponentVehicleController turns them from the other player's state.
	/// </summary>
	public Transform LateralRotationPoint;
	public Transform LongitudalRotationPoint;
	public Transform SteeringRotationPoint;
	public Transform DriverTransform;
	public Transform HoodTransform;
	public Transform BackTransform;
	public Transform TopCamTransform;
	/// <summary>
	/// A trigger, so that the traffic's colliders send it their contacts.
	/// </summary>
	public BoxCollider MainCollider;
	public PlayerVehiclePartEnabler PartEnabler;
	public GameObject[] Lights = new GameObject[0];
	public GameObject[] ParticleEmitters = new GameObject[0];
	public HandsAnimator DriverHandsAnimator;
	public hands DriverHands;
	public CameraFollowData CameraFollowData = new CameraFollowData();
	/// <summary>
	/// Upgrades, tuning and paint of this vehicle, loaded into its setup at the start.
	/// </summary>
	public PlayerData.VehicleInfo VehicleInfo = new PlayerData.VehicleInfo();

	public float HighSpeedKmh = 100f;

	private EngineSimulator mEngine;
	private PlayerVehicleSetup mSetup;
	private CarEntity mEntity;
	private Rigidbody mRigidbody;

	private int mCameraMode;
	private bool mRaceStarted;
	private bool mCrashed;
	/// <summary>
	/// Signed forward speed and sideways speed in m/s; acceleration in the car's axes.
	/// </summary>
	private float mSpeed;
	private float mLateralSpeed;
	private Vector3 mAcceleration;
	/// <summary>
	/// -1 reverse, 0 neutral, 1 and up the forward gears; GearRatio[mGear + 1] is its ratio.
	/// </summary>
	private int mGear = 1;
	private float mThrottle;
	private float mBrake;
	private float mExtraBrake;
	private float mHandBrake;
	private float mSteer;
	private bool mAutomatic = true;
	private EAutomaticGearMode mGearMode;
	private bool mShiftFromPedals;
	private bool mSelector;
	private bool mLights;
	private bool mParticleEmissions = true;

	private bool mUseNitro;
	private bool mNitroActive;
	private float mNitroLevel;
	private bool mNitroUsed;

	private float mDistance;
	private float mMaxSpeed;
	private float mInstantReverseLineSeconds;
	private float mTotalReverseLineSeconds;
	private float mInstantHighSpeedSeconds;
	private float mTotalHighSpeedSeconds;
	private bool mOnReverseLine;
	private bool mOnHighSpeed;
	private int mOvertakes;
	private int mCollisions;
	/// <summary>
	/// The overtake trigger through which the car came to each AI vehicle; passing its other one
	/// completes the overtake.
	/// </summary>
	private Dictionary<AIVehicle, Transform> mOvertakeEntries = new Dictionary<AIVehicle, Transform>();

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

	/// <summary>
	/// A value of CameraController.ECameraMode; setting it shows the parts of that view.
	/// </summary>
	public int CameraMode
	{
		get
		{
			return mCameraMode;
		}
		set
		{
			mCameraMode = value;
			SetPartsEnabledState(value);
		}
	}

	public bool Crashed
	{
		get
		{
			return mCrashed;
		}
	}

	public IVehicleSetupInterface VehicleSetup
	{
		get
		{
			return mSetup;
		}
	}

	private void Awake()
	{
		mEngine = GetComponent<EngineSimulator>();
		mSetup = GetComponent<PlayerVehicleSetup>();
		mEntity = GetComponent<CarEntity>();
		mRigidbody = GetComponent<Rigidbody>();
		mSetup.Init(mEngine, GetComponent<WheelController>());
	}

	private void Start()
	{
		mSetup.Load(VehicleInfo, true);
		mEntity.IsLocal = true;
		CameraMode = DRAVATROSingletone<PlayerData>.Instance.CameraMode;
		// As the traffic's, the lamps are on but in the morning; the tunnels switch them after.
		SetLights(DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType != GameScenario.ETimeOfDayType.eMORNING);
		mEngine.Tick(mSpeed, mSetup.WheelRadius, mGear + 1, 0f);
		Game.PlayerVehiclePerformancedata = CarrierPerformanceSimulation(PerformanceDT);
	}

	private void Update()
	{
		float dt = Time.deltaTime;
		if (!mRaceStarted || mCrashed || dt <= 0f)
			return;

		ShiftFromPedals();
		if (mAutomatic)
			SetGear(AutomaticGear(mSpeed, mGear), false);

		// With the shifts from the pedals, the brake drives a reversing car and the throttle brakes it.
		bool reversePedals = mShiftFromPedals && mGear < 0;
		float motorInput = reversePedals ? mBrake : mThrottle;
		float brake = Mathf.Clamp01((reversePedals ? mThrottle : mBrake) + mExtraBrake);
		UpdateNitro(dt);

		float oldSpeed = mSpeed;
		float oldLateralSpeed = mLateralSpeed;
		mSpeed = Drive(mSpeed, mGear, motorInput, brake, mHandBrake, mNitroActive, dt);
		mEngine.Tick(mSpeed, mSetup.WheelRadius, mGear + 1, motorInput);
		float maxLateralSpeed = Mathf.Min(MaxLateralSpeedMs, Mathf.Abs(mSpeed) * LateralSpeedShare);
		mLateralSpeed = Mathf.MoveTowards(mLateralSpeed, mSteer * maxLateralSpeed, mSetup.Handling * Gravity * dt);
		mAcceleration = new Vector3((mLateralSpeed - oldLateralSpeed) / dt, 0f, (mSpeed - oldSpeed) / dt);

		Move(dt);
		UpdateCounters(dt);
	}

	/// <summary>
	/// One step of the drive model, run by the car and by the performance simulations: the signed
	/// speed (m/s) after aDT seconds in gear aGear. The engine's torque through the gear ratio, the
	/// final drive and the wheel radius pushes the car's mass; drag, rolling resistance, the setup's
	/// friction damping and the brakes slow it down to a stop. The drive is cut at MaxEngineRPM.
	/// </summary>
	private float Drive(float aSpeed, int aGear, float aMotorInput, float aBrake, float aHandBrake, bool aNitro, float aDT)
	{
		float mass = mSetup.VehicleMass;
		float ratio = mEngine.GearRatio[aGear + 1];
		float rpm = mEngine.WheelSpeedToRPM(aSpeed, mSetup.WheelRadius, aGear + 1);
		float force = 0f;
		if (ratio != 0f && (rpm < mEngine.MaxEngineRPM || aSpeed * ratio < 0f))
		{
			float torque = mEngine.GetTorqueAt(Mathf.Clamp(rpm, mEngine.MinEngineRPM, mEngine.MaxEngineRPM)) * (aNitro ? NitroPowerFactor : 1f);
			force = torque * aMotorInput * ratio * mEngine.GetFinalDrive() * DrivetrainEfficiency / mSetup.WheelRadius;
		}
		float resistance = DragCoefficient * aSpeed * aSpeed / mass + RollingResistance * Gravity + mSetup.FrictionDampingCoefficient * Mathf.Abs(aSpeed);
		float brake = (aBrake + aHandBrake * HandBrakeShare) * mSetup.Brake * BrakeForcePerUnit / mass;
		return Mathf.MoveTowards(aSpeed + force / mass * aDT, 0f, (resistance + brake) * aDT);
	}

	/// <summary>
	/// The forward gear the automatic gearbox picks: up at the mode's RPM, down near the low end.
	/// </summary>
	private int AutomaticGear(float aSpeed, int aGear)
	{
		if (aGear < 1)
			return aGear;
		float rpm = mEngine.WheelSpeedToRPM(aSpeed, mSetup.WheelRadius, aGear + 1);
		float upRPM = mEngine.MaxEngineRPM;
		if (mGearMode == EAutomaticGearMode.eEconomy)
			upRPM = Mathf.Lerp(mEngine.MinEngineRPM, mEngine.MaxEngineRPM, EconomyUpShiftRPMShare);
		if (rpm >= upRPM && aGear < mSetup.TransmissionSpeedCount)
			return aGear + 1;
		if (rpm <= Mathf.Lerp(mEngine.MinEngineRPM, mEngine.MaxEngineRPM, DownShiftRPMShare) && aGear > 1)
			return aGear - 1;
		return aGear;
	}

	/// <summary>
	/// When standing: the brake alone puts in reverse, the throttle alone the first gear.
	/// </summary>
	private void ShiftFromPedals()
	{
		if (!mShiftFromPedals || Mathf.Abs(mSpeed) > StopSpeedMs)
			return;
		if (mGear >= 0 && mBrake > 0f && mThrottle == 0f)
			SetGear(-1, false);
		else if (mGear <= 0 && mThrottle > 0f && mBrake == 0f)
			SetGear(1, false);
	}

	private void UpdateNitro(float aDT)
	{
		bool active = mUseNitro && mNitroLevel > 0f;
		if (active)
		{
			mNitroUsed = true;
			SetNitroLevel(mNitroLevel - aDT / NitroSeconds);
		}
		if (active != mNitroActive)
		{
			mNitroActive = active;
			if (OnNitroEvent != null)
				OnNitroEvent(active);
		}
	}

	/// <summary>
	/// Moves the car by its speeds, kept on the road between the outer lanes' edges, turns it to
	/// its heading and turns its steering, roll and pitch points: the body leans out of a turn,
	/// back when speeding up and forward when slowing down.
	/// </summary>
	private void Move(float aDT)
	{
		Vector3 position = transform.position + new Vector3(mLateralSpeed, 0f, mSpeed) * aDT;
		float left = Game.Lines[0] - LaneHalfWidth;
		float right = Game.Lines[Game.Lines.Length - 1] + LaneHalfWidth;
		if (position.x < left || position.x > right)
		{
			position.x = Mathf.Clamp(position.x, left, right);
			mLateralSpeed = 0f;
		}
		transform.position = position;
		// At low speeds the sideways motion turns the car no more than at MaxLateralSpeedMs.
		float heading = Mathf.Atan2(mSpeed < 0f ? -mLateralSpeed : mLateralSpeed, Mathf.Max(Mathf.Abs(mSpeed), MaxLateralSpeedMs));
		transform.rotation = Quaternion.Euler(0f, heading * Mathf.Rad2Deg, 0f);

		Vector3 localVelocity = new Vector3(mLateralSpeed, 0f, mSpeed);
		mRigidbody.velocity = localVelocity;
		mEntity.SignedSpeed = mSpeed;
		mEntity.Speed = Mathf.Abs(mSpeed);
		mEntity.LocalVelocity = localVelocity;
		mEntity.LocalAcceleration = mAcceleration;
		Turn(SteeringRotationPoint, new Vector3(0f, mSteer * SteeringDegrees, 0f));
		Turn(LateralRotationPoint, new Vector3(0f, 0f, mAcceleration.x * RollDegreesPerMs2));
		Turn(LongitudalRotationPoint, new Vector3(-mAcceleration.z * PitchDegreesPerMs2, 0f, 0f));
	}

	private static void Turn(Transform aPoint, Vector3 aEuler)
	{
		if (aPoint != null)
			aPoint.localRotation = Quaternion.Euler(aEuler);
	}

	/// <summary>
	/// Distance, top speed, and the seconds in the opposite lane (the negative x side of a two-way
	/// road, above OppositeLineMinSpeedKmh) and at high speed.
	/// </summary>
	private void UpdateCounters(float aDT)
	{
		mDistance += Mathf.Abs(mSpeed) * aDT;
		mMaxSpeed = Mathf.Max(mMaxSpeed, GetSpeed());
		bool reverseLine = DRAVATROSingletone<GameScenario>.Instance.WayType == GameScenario.EWayType.eTWO_WAY
			&& transform.position.x < 0f && GetSignedSpeed() >= OppositeLineMinSpeedKmh;
		Count(reverseLine, ref mOnReverseLine, ref mInstantReverseLineSeconds, ref mTotalReverseLineSeconds, aDT, OnReverseLineEvent);
		Count(GetSpeed() >= HighSpeedKmh, ref mOnHighSpeed, ref mInstantHighSpeedSeconds, ref mTotalHighSpeedSeconds, aDT, OnHighSpeedEvent);
	}

	private void Count(bool aNow, ref bool aWas, ref float aInstant, ref float aTotal, float aDT, Action<bool> aEvent)
	{
		aInstant = aNow ? aInstant + aDT : 0f;
		if (aNow)
			aTotal += aDT;
		if (aNow != aWas)
		{
			aWas = aNow;
			if (aEvent != null)
				aEvent(aNow);
		}
	}

	/// <summary>
	/// An AI vehicle's main collider is a crash; its overtake triggers, front and back, count an
	/// overtake when the car passes the second one and is then ahead of it.
	/// </summary>
	private void OnTriggerEnter(Collider aOther)
	{
		if (!mRaceStarted || mCrashed)
			return;
		AIVehicle ai = VehicleManager.GetAIVehicleByCollider(aOther);
		if (ai == null)
			return;
		if (aOther.transform == ai.ColliderTransform)
		{
			mCollisions++;
			mCrashed = true;
			// The listeners see the speed of the impact; the car stops after them.
			if (OnCrashEvent != null)
				OnCrashEvent(transform.position, new List<CollisionInfo>(), ai.IsInverse);
			mSpeed = 0f;
			mLateralSpeed = 0f;
			mRigidbody.velocity = Vector3.zero;
			return;
		}
		Transform entry;
		if (mOvertakeEntries.TryGetValue(ai, out entry) && entry != aOther.transform)
		{
			mOvertakeEntries.Remove(ai);
			if (transform.position.z > ai.transform.position.z)
			{
				mOvertakes++;
				// True where the car passed on the AI vehicle's right.
				if (OnOverTakeEvent != null)
					OnOverTakeEvent(transform.position.x > ai.transform.position.x);
			}
		}
		else
		{
			mOvertakeEntries[ai] = aOther.transform;
		}
	}

	/// <summary>
	/// Clears a crash and the steering's sideways motion; with aResetSpeed the car also stands in
	/// first gear.
	/// </summary>
	public void ResetVehicle(bool aResetSpeed)
	{
		mCrashed = false;
		mLateralSpeed = 0f;
		mSteer = 0f;
		mOvertakeEntries.Clear();
		if (aResetSpeed)
		{
			mSpeed = 0f;
			SetGear(1, true);
		}
	}

	public void InitVehicle(bool aResetSpeed)
	{
		ResetCounters();
		ResetVehicle(aResetSpeed);
	}

	/// <summary>
	/// Moves the car with the world when the world is shifted back to the origin; no distance counts.
	/// </summary>
	public void SetDeltaTransform(Vector3 aDelta)
	{
		transform.position = transform.position + aDelta;
	}

	/// <summary>
	/// aGear: -1 reverse, 0 neutral, 1 and up forward. A silent change moves no hand and raises no
	/// shift event.
	/// </summary>
	public void SetGear(int aGear, bool aSilent)
	{
		aGear = Mathf.Clamp(aGear, -1, mSetup.TransmissionSpeedCount);
		if (aGear == mGear)
			return;
		mGear = aGear;
		if (aSilent)
			return;
		if (DriverHandsAnimator != null)
			DriverHandsAnimator.ShiftGear(mGear, null);
		if (DriverHands != null)
			DriverHands.ShiftGear(mGear);
		if (OnShiftGearEvent != null)
			OnShiftGearEvent(mGear);
	}

	public void SetThrottle(float aThrottle)
	{
		mThrottle = aThrottle;
	}

	public void SetBrake(float aBrake)
	{
		mBrake = aBrake;
	}

	public bool GetBrakeLights()
	{
		return mBrake > 0f || mExtraBrake > 0f || mHandBrake > 0f;
	}

	public void SetExtraBrake(float aExtraBrake)
	{
		mExtraBrake = aExtraBrake;
	}

	/// <summary>
	/// The driver's hand goes to the hand brake while it is pulled, and back to the wheel.
	/// </summary>
	public void SetHandBrake(float aHandBrake)
	{
		mHandBrake = aHandBrake;
		if (DriverHandsAnimator != null)
			DriverHandsAnimator.Handbrake(aHandBrake > 0.1f, null);
		if (DriverHands != null)
			DriverHands.Handbrake(aHandBrake);
	}

	/// <summary>
	/// -1 full left to 1 full right.
	/// </summary>
	public void SetSteer(float aSteer)
	{
		mSteer = Mathf.Clamp(aSteer, -1f, 1f);
	}

	public float GetSteer()
	{
		return mSteer;
	}

	public void SetIncrementGear(bool aGear)
	{
		if (aGear && !mAutomatic)
			SetGear(mGear + 1, false);
	}

	public void SetDecrementGear(bool aGear)
	{
		if (aGear && !mAutomatic)
			SetGear(mGear - 1, false);
	}

	public void SetAutomaticGearMode(EAutomaticGearMode aMode)
	{
		mGearMode = aMode;
	}

	public void SetAutomaticTransmission(bool aAutomatic)
	{
		mAutomatic = aAutomatic;
	}

	public void SetSelector(bool aEnabled)
	{
		mSelector = aEnabled;
	}

	public bool GetSelector()
	{
		return mSelector;
	}

	public void SetLights(bool aEnabled)
	{
		mLights = aEnabled;
		foreach (GameObject light in Lights)
			light.SetActive(aEnabled);
	}

	public bool LampState()
	{
		return mLights;
	}

	public bool GetNitroUsed()
	{
		return mNitroUsed;
	}

	public void UseNitro(bool aUse)
	{
		mUseNitro = aUse;
	}

	public bool UsingNitro()
	{
		return mNitroActive;
	}

	/// <summary>
	/// aLevel runs from 0 (empty) to 1 (full); the nitro is available while it is above 0.
	/// </summary>
	public void SetNitroLevel(float aLevel)
	{
		bool wasAvailable = mNitroLevel > 0f;
		mNitroLevel = Mathf.Clamp01(aLevel);
		if (wasAvailable != mNitroLevel > 0f && OnNitroAvailableEvent != null)
			OnNitroAvailableEvent(mNitroLevel > 0f);
	}

	public float GetNitroLevel()
	{
		return mNitroLevel;
	}

	public bool GetExhaustFireActive()
	{
		return mNitroActive && mParticleEmissions;
	}

	public bool GetExplosionActive()
	{
		return mCrashed && mParticleEmissions;
	}

	public void SetAutoShiftGearFromThrottleAndBrake(bool aValue)
	{
		mShiftFromPedals = aValue;
	}

	public void ResetCounters()
	{
		mDistance = 0f;
		mMaxSpeed = 0f;
		mInstantReverseLineSeconds = 0f;
		mTotalReverseLineSeconds = 0f;
		mInstantHighSpeedSeconds = 0f;
		mTotalHighSpeedSeconds = 0f;
		mOvertakes = 0;
		mCollisions = 0;
		mNitroUsed = false;
		mOvertakeEntries.Clear();
	}

	public void StartRace(bool aResetDistanceMeter = true)
	{
		if (aResetDistanceMeter)
			mDistance = 0f;
		mRaceStarted = true;
	}

	/// <summary>
	/// Stops the car where it is; with aApplyMinimumSpeed it keeps at least MinimumSpeedKmh for
	/// the restart.
	/// </summary>
	public void PauseRace(bool aApplyMinimumSpeed = false)
	{
		mRaceStarted = false;
		if (aApplyMinimumSpeed)
			mSpeed = Mathf.Max(mSpeed, MinimumSpeedKmh / KmhPerMs);
	}

	public float GetRPM()
	{
		return mEngine.RPM;
	}

	public float GetMaxReachedSpeed()
	{
		return mMaxSpeed;
	}

	public float GetSpeed()
	{
		return Mathf.Abs(mSpeed) * KmhPerMs;
	}

	public float GetSpeedMs()
	{
		return Mathf.Abs(mSpeed);
	}

	public float GetLateralSpeedMs()
	{
		return mLateralSpeed;
	}

	/// <summary>
	/// km/h, negative while reversing.
	/// </summary>
	public float GetSignedSpeed()
	{
		return mSpeed * KmhPerMs;
	}

	public int GetGear()
	{
		return mGear;
	}

	public bool IsAutomaticTransmission()
	{
		return mAutomatic;
	}

	public string GetGearStr()
	{
		if (mGear < 0)
			return "R";
		if (mGear == 0)
			return "N";
		return mGear.ToString();
	}

	public float GetMaxRPM()
	{
		return mEngine.MaxEngineRPM;
	}

	public float GetRedLineRPM()
	{
		return mEngine.MaxEngineRPM * 0.9f;
	}

	/// <summary>
	/// The top of the RPM gauge: the next thousand above MaxEngineRPM.
	/// </summary>
	public float GetGaugeMaxRPM()
	{
		return Mathf.Ceil(mEngine.MaxEngineRPM / 1000f) * 1000f + 1000f;
	}

	public int GetDistanceMeters()
	{
		return (int)mDistance;
	}

	public int GetCollisionCount()
	{
		return mCollisions;
	}

	public void SetParticleEmissionsEnabled(bool aEnabled)
	{
		mParticleEmissions = aEnabled;
		foreach (GameObject emitter in ParticleEmitters)
			emitter.SetActive(aEnabled);
	}

	/// <summary>
	/// aType is a camera mode: the inside view shows the interior, the hood view the hood's parts,
	/// the others the exterior; the multiplayer parts show in a multiplayer race. A garage shows
	/// the exterior without its garage-hidden parts.
	/// </summary>
	public void SetPartsEnabledState(int aType)
	{
		if (PartEnabler == null)
			return;
		if (GameUtils.IsGarageScene())
		{
			PartEnabler.SetExterriorEnabled();
			PartEnabler.SetGarageEnabled();
			return;
		}
		if (aType == (int)CameraController.ECameraMode.Inside)
			PartEnabler.SetInterriorEnabled();
		else if (aType == (int)CameraController.ECameraMode.Hood)
			PartEnabler.SetHoodEnabled();
		else
			PartEnabler.SetExterriorEnabled();
		PartEnabler.SetMultiplayerExterriorEnabled(DRAVATROSingletone<GameScenario>.Instance.ModeType == GameScenario.EModeType.eMULTIPLAYER);
	}

	public Vector3 GetSize()
	{
		return MainCollider.size;
	}

	public Vector3 GetAcceleration()
	{
		return mAcceleration;
	}

	public CameraFollowData GetCameraFollowData()
	{
		return CameraFollowData;
	}

	public Transform GetDriverTransform()
	{
		return DriverTransform;
	}

	public Transform GetHoodTransform()
	{
		return HoodTransform;
	}

	public Transform GetBackTransform()
	{
		return BackTransform;
	}

	public Transform GetTopCamTransform()
	{
		return TopCamTransform;
	}

	public Transform GetTrasnform()
	{
		return transform;
	}

	public float GetInstantReverseLineSeconds()
	{
		return mInstantReverseLineSeconds;
	}

	public float GetTotalReverseLineSeconds()
	{
		return mTotalReverseLineSeconds;
	}

	public float GetInstantHighSpeedSeconds()
	{
		return mInstantHighSpeedSeconds;
	}

	public float GetTotalHighSpeedSeconds()
	{
		return mTotalHighSpeedSeconds;
	}

	public int GetTotalOvertake()
	{
		return mOvertakes;
	}

	/// <summary>
	/// Runs the drive model from standstill at full throttle with the automatic gearbox, in steps of
	/// aDT, for at most aMaxSeconds or until the last distance mark: the 0-100 km/h and 0-60 mph
	/// times, the top speed (km/h) and the seconds at each distance mark; then the braking times
	/// from those speeds to a stop.
	/// </summary>
	public VehiclePerformanceData PerformanceSimulation(float aDT, float aMaxSeconds)
	{
		VehiclePerformanceData data = new VehiclePerformanceData();
		float speed = 0f;
		float distance = 0f;
		float time = 0f;
		int gear = 1;
		int mark = 800;
		while (time < aMaxSeconds && mark <= LastDistanceMark)
		{
			gear = AutomaticGear(speed, gear);
			speed = Drive(speed, gear, 1f, 0f, 0f, false, aDT);
			time += aDT;
			distance += speed * aDT;
			data.TopSpeed = Mathf.Max(data.TopSpeed, speed * KmhPerMs);
			if (data.AccTime == 0f && speed >= HundredKmhMs)
				data.AccTime = time;
			if (data.AccTimeMil == 0f && speed >= SixtyMphMs)
				data.AccTimeMil = time;
			// The marks are the whole kilometres and the 800-metre steps, each with its own field.
			for (; mark <= LastDistanceMark && distance >= mark; mark += 200)
			{
				if (mark % 800 == 0 || mark % 1000 == 0)
					typeof(VehiclePerformanceData).GetField("_" + mark + "MeterSeconds").SetValue(data, time);
			}
		}
		data.BrakingTime = BrakingSeconds(HundredKmhMs, aDT);
		data.BrakingTimeMil = BrakingSeconds(SixtyMphMs, aDT);
		return data;
	}

	/// <summary>
	/// The performance run long enough for every distance mark.
	/// </summary>
	public VehiclePerformanceData CarrierPerformanceSimulation(float aDT)
	{
		return PerformanceSimulation(aDT, CarrierSimulationSeconds);
	}

	private float BrakingSeconds(float aSpeed, float aDT)
	{
		float time = 0f;
		while (aSpeed > 0f)
		{
			aSpeed = Drive(aSpeed, 0, 0f, 1f, 0f, false, aDT);
			time += aDT;
		}
		return time;
	}

	public BoxCollider GetMainCollider()
	{
		return MainCollider;
	}
}
