using UnityEngine;

/// <summary>
/// A traffic vehicle: VehicleManager places it in a lane of a road piece and ticks it each frame.
/// It drives along its lane (towards -z on the oncoming side, IsInverse), keeps its distance to a
/// vehicle found ahead in the lane, and hands itself back to the pool once far behind the player.
/// </summary>
public class AIVehicle : MonoBehaviour
{
	public VehicleManager Manager;
	public int ID;
	public int LineIndex;
	public int mMajorLineIndex;
	public RoadInfo mCurrentRoad;
	/// <summary>
	/// Length along z of the main collider, unless the prefab gives one.
	/// </summary>
	public float mLength;
	public bool IsInverse;
	public bool CloseToPlayerVehicle;

	public Transform ColliderTransform;
	public Transform FrontOvertakeColliderTransform;
	public Transform BackOvertakeColliderTransform;

	// Metres per second squared.
	private const float cAcceleration = 3f;
	private const float cBrake = 10f;
	// How far ahead of its front the vehicle looks for another in its lane.
	private const float cLookAhead = 60f;
	// The gap kept to a standing vehicle ahead; each metre more allows cGapSpeedGain m/s more
	// than the speed of the vehicle ahead.
	private const float cMinGap = 6f;
	private const float cGapSpeedGain = 0.5f;

	private BoxCollider mMainCollider;
	private float mSpeed;
	private float mCruiseSpeed;
	private bool mVehicleAhead;
	private float mGapAhead;
	private float mSpeedAhead;
	private bool mLampsOn;

	/// <summary>
	/// Metres per second along its lane.
	/// </summary>
	public float CurrentSpeed
	{
		get
		{
			return mSpeed;
		}
	}

	public Vector3 CurrentVelocity
	{
		get
		{
			return Direction * mSpeed;
		}
	}

	private Vector3 Direction
	{
		get
		{
			return new Vector3(0, 0, IsInverse ? -1 : 1);
		}
	}

	void Awake()
	{
		if (ColliderTransform != null)
			mMainCollider = ColliderTransform.GetComponent<BoxCollider>();

		if (mMainCollider == null)
			mMainCollider = GetComponentInChildren<BoxCollider>();

		if (mLength <= 0 && mMainCollider != null)
			mLength = mMainCollider.size.z * mMainCollider.transform.lossyScale.z;
	}

	/// <summary>
	/// Each placement starts it afresh: at the manager's initial speed, cruising at the average
	/// speed of the race, lamps lit but in the morning. The first enabling, when the pool loads the
	/// model, comes before the manager is set.
	/// </summary>
	void OnEnable()
	{
		if (Manager == null)
			return;

		mSpeed = Manager.VehicleInitialSpeed;
		mCruiseSpeed = Manager.AverageSpeedKmh / 3.6f;
		mVehicleAhead = false;
		OpenLamps(DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType != GameScenario.ETimeOfDayType.eMORNING);
	}

	public void Tick(float aDeltaTime)
	{
		Advance(aDeltaTime);

		// Half the place distance behind the player, it will not be seen again.
		if (Manager.PlayerVehicle.position.z - transform.position.z > Manager.PlaceDistance / 2f)
			Manager.DeleteVehicle(this);
	}

	/// <summary>
	/// While the race is paused it stays where it is and keeps its speed for the restart; only its
	/// nearness to the player, who may be put back meanwhile, is kept up.
	/// </summary>
	public void PauseTick(float aDeltaTime)
	{
		UpdateCloseToPlayerVehicle();
	}

	/// <summary>
	/// Casts a ray along the lane from its front and keeps the gap to the vehicle it finds and that
	/// vehicle's speed, for the ticks until the next cast.
	/// </summary>
	public void RaycastOperations()
	{
		Vector3 lFront = mMainCollider.transform.TransformPoint(mMainCollider.center + new Vector3(0, 0, mMainCollider.size.z / 2f)) + Direction * 0.05f;
		RaycastHit lHit;

		mVehicleAhead = Physics.Raycast(new Ray(lFront, Direction), out lHit, cLookAhead, Config.Layers.AIVehicleLayerMask)
			&& VehicleManager.GetAIVehicleByCollider(lHit.collider) != this;

		if (mVehicleAhead)
		{
			mGapAhead = lHit.distance;
			mSpeedAhead = VehicleManager.GetVehicleSpeedByCollider(lHit.collider);
		}
	}

	public void Advance(float aDeltaTime)
	{
		float lTargetSpeed = mCruiseSpeed;

		if (mVehicleAhead)
		{
			// The gap of the last cast, carried on by the two speeds.
			mGapAhead -= (mSpeed - mSpeedAhead) * aDeltaTime;
			lTargetSpeed = Mathf.Clamp(mSpeedAhead + (mGapAhead - cMinGap) * cGapSpeedGain, 0, mCruiseSpeed);
		}

		mSpeed = Mathf.MoveTowards(mSpeed, lTargetSpeed, (lTargetSpeed < mSpeed ? cBrake : cAcceleration) * aDeltaTime);
		transform.position = transform.position + CurrentVelocity * aDeltaTime;

		UpdateCloseToPlayerVehicle();
	}

	private void UpdateCloseToPlayerVehicle()
	{
		float lAhead = transform.position.z - Manager.PlayerVehicle.position.z;
		CloseToPlayerVehicle = lAhead < Manager.ClosePlayerVehicleFront_ && lAhead > -Manager.ClosePlayerVehicleBack_;
	}

	public bool LampState()
	{
		return mLampsOn;
	}

	/// <summary>
	/// Switches the lights among its parts.
	/// </summary>
	public void OpenLamps(bool aOpen)
	{
		mLampsOn = aOpen;

		foreach (Light lLamp in GetComponentsInChildren<Light>(true))
			lLamp.enabled = aOpen;
	}
}
