// Part of the stand-in for the NGUI widget library: a tween of the local scale.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float aFactor)
	{
		transform.localScale = Vector3.Lerp(from, to, aFactor);
	}
}
