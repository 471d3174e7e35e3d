using UnityEngine;

/// <summary>
/// Scales an object to a target scale after a delay, then runs onComplete.
/// </summary>
public class TweenedScaleToTransition
{
	public TweenedScaleToTransition(GameObject aObject, Vector3 aScale, float aDuration, float aDelay, int aEaseInType, int aEaseOutType, System.Action aOnComplete = null, System.Action aOnStart = null)
	{
	}
}
