using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a widget from where it is to a target position, local or world, after a delay, then runs
/// onComplete. It runs in real time on the widget itself, so it stops when the widget is
/// deactivated.
/// </summary>
public class TweenedPositionTransition
{
	private UIRect mRect;
	private bool mIsLocal;

	/// <summary>
	/// aType is the easing: 0 moves evenly, 1 eases out (slows into the target, as a widget comes
	/// in) and -1 eases in (speeds up away, as it leaves).
	/// </summary>
	public TweenedPositionTransition(UIRect aRect, Vector3 aTarget, float aDuration, float aDelay, System.Action aOnComplete = null, System.Action aOnStart = null, int aType = 0, bool aIsLocal = true)
	{
		mRect = aRect;
		mIsLocal = aIsLocal;
		mRect.StartCoroutine(_Move(aTarget, aDuration, aDelay, aOnComplete, aOnStart, aType));
	}

	private Vector3 Position
	{
		get { return mIsLocal ? mRect.transform.localPosition : mRect.transform.position; }
		set
		{
			if (mIsLocal)
			{
				mRect.transform.localPosition = value;
			}
			else
			{
				mRect.transform.position = value;
			}
		}
	}

	private IEnumerator _Move(Vector3 aTarget, float aDuration, float aDelay, System.Action aOnComplete, System.Action aOnStart, int aType)
	{
		if (aDelay > 0f)
		{
			yield return new WaitForSecondsRealtime(aDelay);
		}

		Vector3 lStart = Position;
		if (aOnStart != null)
		{
			aOnStart();
		}

		for (float lTime = 0f; lTime < aDuration; lTime += Time.unscaledDeltaTime)
		{
			float lT = lTime / aDuration;
			if (aType > 0)
			{
				lT = 1f - (1f - lT) * (1f - lT);
			}
			else if (aType < 0)
			{
				lT = lT * lT;
			}
			Position = Vector3.Lerp(lStart, aTarget, lT);
			yield return null;
		}

		Position = aTarget;
		if (aOnComplete != null)
		{
			aOnComplete();
		}
	}
}
