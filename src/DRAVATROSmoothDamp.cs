/*
 * Wraps Mathf.SmoothDamp and keeps the velocity it needs in the instance between calls, so one
 * instance serves one damped value; sharing an instance mixes the velocities of different values.
 */
using UnityEngine;

public class DRAVATROSmoothDamp
{
	private float mRefVelocity;

	public DRAVATROSmoothDamp()
	{
	}

	public float SmoothDamp(float current, float target, float smoothTime)
	{
		return Mathf.SmoothDamp(current, target, ref mRefVelocity, smoothTime);
	}
	
	public float SmoothDamp(float current, float target, float smoothTime, float maxSpeed)
	{
		return Mathf.SmoothDamp(current, target, ref mRefVelocity, smoothTime, maxSpeed);
	}
	
	public float SmoothDamp(float current, float target, float smoothTime, float maxSpeed, float deltaTime)
	{
		return Mathf.SmoothDamp(current, target, ref mRefVelocity, smoothTime, maxSpeed, deltaTime);
	}

}
