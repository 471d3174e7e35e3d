/*
 * Steps a value from From to To over Duration seconds, one call per frame; Reset or Init starts it
 * again.
 */
using UnityEngine;

public class DRAVATROLerp
{
	public float From;
	public float To;
	public float Duration;

	private float mLerpVal;

	public DRAVATROLerp(float from, float to, float duration)
	{
		if (duration < 0.001f) {duration = 0.001f;}

		Init(from, to, duration);
	}

	public DRAVATROLerp()
	{
		Init(0, 1, 1);
	}

	/// <summary>
	/// Returns the value before advancing, so the first call gives From. Mathf.Lerp clamps, so a
	/// step past 1 still yields To. Duration 0.5 and dT 0.1 add 0.2 per call.
	/// </summary>
	public float Lerp(float dT, float aDuration)
	{
		float result = Mathf.Lerp(From, To, mLerpVal);
		if (mLerpVal < 1)
		{
			if (aDuration < 0.001f) {aDuration = 0.001f;}
			mLerpVal += dT / aDuration;
		}
		
		return result;
	}

	public float Lerp(float dT)
	{
		float result = Mathf.Lerp(From, To, mLerpVal);
		if (mLerpVal < 1)
		{
			mLerpVal += dT / Duration;
		}

		return result;
	}

	public void Reset()
	{
		mLerpVal = 0;
	}

	public void Init(float from, float to, float duration)
	{
		From = from;
		To = to;
		Duration = duration;
		mLerpVal = 0;
	}
}
