using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a widget's alpha from one value to another after a delay, then runs onComplete. It runs
/// in real time on the widget itself, so it stops when the widget is deactivated.
/// </summary>
public class TweenedFadeTransition
{
	private UIRect mRect;
	private bool mCancelled;

	public TweenedFadeTransition(UIRect aRect, float aFrom, float aTo, float aDuration, float aDelay, System.Action aOnComplete)
	{
		mRect = aRect;
		// The widget holds the start alpha during the delay, so a widget shown to fade in stays unseen.
		mRect.alpha = aFrom;
		mRect.StartCoroutine(_Fade(aFrom, aTo, aDuration, aDelay, aOnComplete));
	}

	/// <summary>
	/// Stops the fade where it is; onComplete does not run.
	/// </summary>
	public void Cancel()
	{
		mCancelled = true;
	}

	private IEnumerator _Fade(float aFrom, float aTo, float aDuration, float aDelay, System.Action aOnComplete)
	{
		if (aDelay > 0f)
		{
			yield return new WaitForSecondsRealtime(aDelay);
		}

		for (float lTime = 0f; lTime < aDuration && !mCancelled; lTime += Time.unscaledDeltaTime)
		{
			mRect.alpha = Mathf.Lerp(aFrom, aTo, lTime / aDuration);
			yield return null;
		}

		if (!mCancelled)
		{
			mRect.alpha = aTo;
			if (aOnComplete != null)
			{
				aOnComplete();
			}
		}
	}
}
