using UnityEngine;

/// <summary>
/// Takes the driver's input from the HUD buttons and the steering wheel and hands it to the
/// player's vehicle and camera.
/// </summary>
public class IOManager : DRAVATROSingleManager<IOManager>
{
	private PlayerVehicleController mVehicle;
	private bool mTurnLeft;
	private bool mTurnRight;

	/// <summary>
	/// The player's vehicle in the scene, found again after a scene load.
	/// </summary>
	private PlayerVehicleController Vehicle
	{
		get
		{
			if (mVehicle == null)
				mVehicle = FindObjectOfType<PlayerVehicleController>();
			return mVehicle;
		}
	}

	public void OnThrottlePressed()
	{
		Vehicle.SetThrottle(1f);
	}

	public void OnThrottleReleased()
	{
		Vehicle.SetThrottle(0f);
	}

	public void OnBrakePressed()
	{
		Vehicle.SetBrake(1f);
	}

	public void OnBrakeReleased()
	{
		Vehicle.SetBrake(0f);
	}

	public void OnHandBrakePressed()
	{
		Vehicle.SetHandBrake(1f);
	}

	public void OnHandBrakeReleased()
	{
		Vehicle.SetHandBrake(0f);
	}

	public void OnTurnLeftPressed()
	{
		mTurnLeft = true;
		SteerFromButtons();
	}

	public void OnTurnLeftReleased()
	{
		mTurnLeft = false;
		SteerFromButtons();
	}

	public void OnTurnRightPressed()
	{
		mTurnRight = true;
		SteerFromButtons();
	}

	public void OnTurnRightReleased()
	{
		mTurnRight = false;
		SteerFromButtons();
	}

	public void OnShiftUpButtonPressed()
	{
		Vehicle.SetIncrementGear(true);
	}

	public void OnShiftUpButtonReleased()
	{
		Vehicle.SetIncrementGear(false);
	}

	public void OnShiftDownButtonPressed()
	{
		Vehicle.SetDecrementGear(true);
	}

	public void OnShiftDownButtonReleased()
	{
		Vehicle.SetDecrementGear(false);
	}

	public void OnSelectorButtonPressed()
	{
		Vehicle.SetSelector(true);
	}

	public void OnSelectorButtonReleased()
	{
		Vehicle.SetSelector(false);
	}

	public void OnNitroButtonPressed()
	{
		Vehicle.UseNitro(true);
	}

	public void OnNitroButtonReleased()
	{
		Vehicle.UseNitro(false);
	}

	/// <summary>
	/// aSteer runs from -1 (full left) to 1 (full right).
	/// </summary>
	public void SetSteer(float aSteer)
	{
		Vehicle.SetSteer(aSteer);
	}

	/// <summary>
	/// Moves to the next view of CameraController.ECameraMode, from TrafficRacer through Hood and
	/// round again, and tells the camera, the traffic, the vehicle and PlayerData.
	/// </summary>
	public void ChangeNextCamera()
	{
		int mode = DRAVATROSingletone<PlayerData>.Instance.CameraMode + 1;
		if (mode > (int)CameraController.ECameraMode.Hood)
			mode = (int)CameraController.ECameraMode.TrafficRacer;
		DRAVATROSingletone<PlayerData>.Instance.CameraMode = mode;
		FindObjectOfType<CameraController>().SetCameraMode(mode);
		FindObjectOfType<VehicleManager>().SetCameraMode(mode);
		Vehicle.CameraMode = mode;
	}

	/// <summary>
	/// Both buttons held, or neither, steer straight.
	/// </summary>
	private void SteerFromButtons()
	{
		Vehicle.SetSteer((mTurnRight ? 1f : 0f) - (mTurnLeft ? 1f : 0f));
	}
}
