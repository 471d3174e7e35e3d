using System.Collections;
using UnityEngine;

/// <summary>
/// Counts the number on a label from one value to another over a duration, then runs onComplete.
/// It runs in real time on the label itself.
/// </summary>
public class PointsCounter
{
	public enum EPointsCounterFormat
	{
		INTEGER,
		ONE_DECIMAL_DIGIT,
		TWO_DECIMAL_DIGIT,
	}

	private UILabel mLabel;
	private string mFormat;
	private string mPrefix;

	public PointsCounter(string aName, UILabel aLabel, EPointsCounterFormat aFormat, float aFrom, float aTo, float aDuration, System.Action aOnComplete)
		: this(aName, aLabel, aFormat, aFrom, aTo, aDuration, string.Empty, aOnComplete)
	{
	}

	/// <summary>
	/// aPrefix is written before the number, as "+" in "+120".
	/// </summary>
	public PointsCounter(string aName, UILabel aLabel, EPointsCounterFormat aFormat, float aFrom, float aTo, float aDuration, string aPrefix, System.Action aOnComplete)
	{
		mLabel = aLabel;
		mPrefix = aPrefix;
		if (aFormat == EPointsCounterFormat.ONE_DECIMAL_DIGIT)
		{
			mFormat = "0.0";
		}
		else if (aFormat == EPointsCounterFormat.TWO_DECIMAL_DIGIT)
		{
			mFormat = "0.00";
		}
		else
		{
			mFormat = "0";
		}
		mLabel.StartCoroutine(_Count(aFrom, aTo, aDuration, aOnComplete));
	}

	private void Write(float aValue)
	{
		mLabel.text = mPrefix + aValue.ToString(mFormat);
	}

	private IEnumerator _Count(float aFrom, float aTo, float aDuration, System.Action aOnComplete)
	{
		for (float lTime = 0f; lTime < aDuration; lTime += Time.unscaledDeltaTime)
		{
			Write(Mathf.Lerp(aFrom, aTo, lTime / aDuration));
			yield return null;
		}

		Write(aTo);
		if (aOnComplete != null)
		{
			aOnComplete();
		}
	}
}
