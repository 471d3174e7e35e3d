using System.Collections;
using UnityEngine;

/// <summary>
/// Scales an object from its present scale to a target scale after a delay, then runs onComplete.
/// It runs in real time on the object's first behaviour, so it stops when the object is
/// deactivated.
/// </summary>
public class TweenedScaleToTransition
{
	private Transform mTransform;

	/// <summary>
	/// The ease types are powers: the time is raised to aEaseInType, then eased out with
	/// aEaseOutType, so 1 and 2 start at full speed and slow into the target.
	/// </summary>
	public TweenedScaleToTransition(GameObject aObject, Vector3 aScale, float aDuration, float aDelay, int aEaseInType, int aEaseOutType, System.Action aOnComplete = null, System.Action aOnStart = null)
	{
		mTransform = aObject.transform;
		aObject.GetComponent<MonoBehaviour>().StartCoroutine(_Scale(aScale, aDuration, aDelay, aEaseInType, aEaseOutType, aOnComplete, aOnStart));
	}

	private IEnumerator _Scale(Vector3 aScale, float aDuration, float aDelay, int aEaseInType, int aEaseOutType, System.Action aOnComplete, System.Action aOnStart)
	{
		if (aDelay > 0f)
		{
			yield return new WaitForSecondsRealtime(aDelay);
		}

		Vector3 lStart = mTransform.localScale;
		if (aOnStart != null)
		{
			aOnStart();
		}

		for (float lTime = 0f; lTime < aDuration; lTime += Time.unscaledDeltaTime)
		{
			float lT = 1f - Mathf.Pow(1f - Mathf.Pow(lTime / aDuration, aEaseInType), aEaseOutType);
			mTransform.localScale = Vector3.Lerp(lStart, aScale, lT);
			yield return null;
		}

		mTransform.localScale = aScale;
		if (aOnComplete != null)
		{
			aOnComplete();
		}
	}
}
