using UnityEngine;

/// <summary>
/// Takes the driver's input from the HUD buttons and the steering wheel and hands it to the
/// player's vehicle and camera.
/// </summary>
public class IOManager : DRAVATROSingleManager<IOManager>
{
	public void OnThrottlePressed()
	{
	}

	public void OnThrottleReleased()
	{
	}

	public void OnBrakePressed()
	{
	}

	public void OnBrakeReleased()
	{
	}

	public void OnHandBrakePressed()
	{
	}

	public void OnHandBrakeReleased()
	{
	}

	public void OnTurnLeftPressed()
	{
	}

	public void OnTurnLeftReleased()
	{
	}

	public void OnTurnRightPressed()
	{
	}

	public void OnTurnRightReleased()
	{
	}

	public void OnShiftUpButtonPressed()
	{
	}

	public void OnShiftUpButtonReleased()
	{
	}

	public void OnShiftDownButtonPressed()
	{
	}

	public void OnShiftDownButtonReleased()
	{
	}

	public void OnSelectorButtonPressed()
	{
	}

	public void OnSelectorButtonReleased()
	{
	}

	public void OnNitroButtonPressed()
	{
	}

	public void OnNitroButtonReleased()
	{
	}

	/// <summary>
	/// aSteer runs from -1 (full left) to 1 (full right).
	/// </summary>
	public void SetSteer(float aSteer)
	{
	}

	public void ChangeNextCamera()
	{
	}
}
