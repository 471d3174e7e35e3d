/*
 * Works like the plain damper but through Mathf.SmoothDampAngle, which treats values as degrees
 * and turns the short way around 360. The velocity lives in the instance, so use one instance per
 * angle.
 */
using UnityEngine;

public class DRAVATROSmoothDampAngle
{
	private float mRefVelocity;
	
	public DRAVATROSmoothDampAngle()
	{
	}
	
	public float SmoothDampAngle(float current, float target, float smoothTime)
	{
		return Mathf.SmoothDampAngle(current, target, ref mRefVelocity, smoothTime);
	}
	
	public float SmoothDampAngle(float current, float target, float smoothTime, float maxSpeed)
	{
		return Mathf.SmoothDampAngle(current, target, ref mRefVelocity, smoothTime, maxSpeed);
	}
	
	public float SmoothDampAngle(float current, float target, float smoothTime, float maxSpeed, float deltaTime)
	{
		return Mathf.SmoothDampAngle(current, target, ref mRefVelocity, smoothTime, maxSpeed, deltaTime);
	}
	
}
