using UnityEngine;

/// <summary>
/// A traffic vehicle: VehicleManager places it in a lane of a road piece and ticks it each frame.
/// </summary>
public class AIVehicle : MonoBehaviour
{
	public VehicleManager Manager;
	public int ID;
	public int LineIndex;
	public int mMajorLineIndex;
	public RoadInfo mCurrentRoad;
	public float mLength;
	public bool IsInverse;
	public bool CloseToPlayerVehicle;

	public Transform ColliderTransform;
	public Transform FrontOvertakeColliderTransform;
	public Transform BackOvertakeColliderTransform;

	public float CurrentSpeed
	{
		get
		{
			return 0f;
		}
	}

	public Vector3 CurrentVelocity
	{
		get
		{
			return Vector3.zero;
		}
	}

	public void Tick(float aDeltaTime)
	{
	}

	public void PauseTick(float aDeltaTime)
	{
	}

	public void RaycastOperations()
	{
	}

	public void Advance(float aDeltaTime)
	{
	}

	public bool LampState()
	{
		return false;
	}

	public void OpenLamps(bool aOpen)
	{
	}
}
