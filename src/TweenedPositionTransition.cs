using UnityEngine;

/// <summary>
/// Moves a widget to a target position, local or world, after a delay, then runs onComplete.
/// </summary>
public class TweenedPositionTransition
{
	public TweenedPositionTransition(UIRect aRect, Vector3 aTarget, float aDuration, float aDelay, System.Action aOnComplete = null, System.Action aOnStart = null, int aType = 0, bool aIsLocal = true)
	{
	}
}
