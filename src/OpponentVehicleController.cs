using RtmMessages;
using UnityEngine;

/// <summary>
/// The opponent's vehicle in a multiplayer race: placed where the other player's PlayerState
/// messages put it, and moved on at their speeds between two messages. Its CarEntity, not local,
/// answers with this controller's transforms and speeds.
/// </summary>
[RequireComponent(typeof(CarEntity))]
public class OpponentVehicleController : MonoBehaviour
{
	public Transform LateralRotationPoint;
	public Transform LongitudalRotationPoint;
	public Transform SteeringRotationPoint;
	/// <summary>
	/// The lamps' objects, shown while the lamps are on.
	/// </summary>
	public GameObject[] Lights = new GameObject[0];

	private CarEntity mEntity;
	private RtmInterface mRtm;

	private void Awake()
	{
		mEntity = GetComponent<CarEntity>();
		mEntity.IsLocal = false;
	}

	private void OnEnable()
	{
		mRtm = NetworkUtils.Rtm;
		if (mRtm != null)
		{
			mRtm.OnMessageIncomeEvent += OnMessageIncome;
		}
	}

	private void OnDisable()
	{
		if (mRtm != null)
		{
			mRtm.OnMessageIncomeEvent -= OnMessageIncome;
		}
		mRtm = null;
	}

	/// <summary>
	/// Between two states the car goes on at the last one's speeds: forward along z, across along x.
	/// </summary>
	private void Update()
	{
		transform.position += mEntity.LocalVelocity * Time.deltaTime;
	}

	public void SetLamp(bool aOn)
	{
		foreach (GameObject lLight in Lights)
		{
			lLight.SetActive(aOn);
		}
	}

	private void OnMessageIncome(bool aReliable, string aSenderId, Message aMessage)
	{
		if (!(aMessage is PlayerState))
		{
			return;
		}

		PlayerState lState = (PlayerState)aMessage;
		transform.position = new Vector3(lState.PositionX, lState.LateralPositionY, lState.PositionZ);
		LongitudalRotationPoint.localRotation = Quaternion.Euler(lState.LongitudalRotationX, 0f, 0f);
		SteeringRotationPoint.localRotation = Quaternion.Euler(0f, lState.SteeringRotationY, 0f);
		LateralRotationPoint.localRotation = Quaternion.Euler(0f, 0f, lState.LateralRotationZ);
		mEntity.SignedSpeed = lState.SpeedMs;
		mEntity.Speed = Mathf.Abs(lState.SpeedMs);
		mEntity.LocalVelocity = new Vector3(lState.LateralSpeedMs, 0f, lState.SpeedMs);
	}
}
