// Part of the stand-in for the NGUI widget library: a tween of the local position.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float aFactor)
	{
		transform.localPosition = Vector3.Lerp(from, to, aFactor);
	}
}
