/*
 * Turns a numeric reading into a needle rotation about the local Y axis. Each Value set is
 * rate-limited, clamped to minValue..maxValue and mapped linearly to an angle. The ratios for that
 * mapping come from Awake and are split into two segments when a mid point is set.
 */
using UnityEngine;

public class AnalogGauge : MonoBehaviour {

	public GameObject   needle;
	public float   	    minAngle = 135;
	public float   		maxAngle = -135;

	/// <summary>
	/// 500 means no mid point, so one segment spans minAngle to maxAngle.
	/// </summary>
	public float   		midAngle = 500;
	
	public float        minValue;
	public float   		maxValue = 105;
	public float   		midValue = 50;

	public float   		MaxSpeed = 9000;

	private float mAngleDiff   = 0;
	private float mSpeedDiff   = 0;
	private float mAngleToSpeedRatio = 0;

	private float mAngleDiff2   = 0;
	private float mSpeedDiff2   = 0;
	private float mAngleToSpeedRatio2 = 0;

	private float mValue = 0;

	private float mRandomValue = 0;
	private float mRandomCoefficient = 0;
	private float mRandomTime = 0;
	private bool mFirstShot;
	
	public float Value
	{
		set
		{
			// Except for the first set after enabling, each set moves the reading at most MaxSpeed
			// times the frame time, e.g. 9000 * 0.02 = 180.
			if (!mFirstShot)
			{
				float shift = MaxSpeed * Time.deltaTime;
				if (value >= mValue)
				{
					value = Mathf.Clamp(value, mValue, mValue + shift);
				}
				else
				{
					value = Mathf.Clamp(value, mValue - shift, mValue);
				}
			}
			mFirstShot = false;
			
			mValue = Mathf.Clamp(value, minValue, maxValue);
			
			setVisuals();
		}
	}

    private void setVisuals()
    {
        if (needle != null)
        {
			if (midAngle != 500 && mValue >= midValue)
			{
				float angle1;
				angle1 = midAngle + (mValue - midValue) * mAngleToSpeedRatio2;
				needle.transform.localRotation = Quaternion.Euler(new Vector3(0, angle1, 0));
			}
			else
			{
				float angle;
				// With the defaults and no mid point the ratio is -270/105 ≈ -2.57 degrees per
				// unit, so 52.5 gives 135 - 135 = 0.
				angle = minAngle + (mValue - minValue)*mAngleToSpeedRatio;
				needle.transform.localRotation = Quaternion.Euler(new Vector3(0, angle, 0));
			}
        }
    }

	/// <summary>
	/// Awake runs before OnEnable, so the first set after each enable jumps straight to its target.
	/// </summary>
	void OnEnable()
	{
		mFirstShot = true;
	}

	
    void Awake()
    {
		mFirstShot = false;
		mRandomTime = 0;
		mRandomValue = 0;

		if (midAngle != 500)
		{
			mAngleDiff = midAngle - minAngle;
			mAngleDiff2 = maxAngle - midAngle;
			mSpeedDiff = midValue - minValue;
			mSpeedDiff2 = maxValue - midValue;
			mRandomCoefficient = mSpeedDiff * 0.015f;
			// A zero span in either segment makes both ratios fall back to 1.
			if (mAngleDiff != 0 && mSpeedDiff != 0 && mAngleDiff2 != 0 && mSpeedDiff2 != 0)
			{
				mAngleToSpeedRatio2 = mAngleDiff2 / mSpeedDiff2;
				mAngleToSpeedRatio = mAngleDiff / mSpeedDiff;
			}
			else
			{
				mAngleToSpeedRatio = 1;
				mAngleToSpeedRatio2 = 1;
			}
		}
		else
		{
			midValue = maxValue + 1;
			mAngleDiff = maxAngle - minAngle;
			mSpeedDiff = maxValue - minValue;
			mRandomCoefficient = mSpeedDiff * 0.015f;
			if (mAngleDiff != 0 && mSpeedDiff != 0)
			{
				mAngleToSpeedRatio = mAngleDiff / mSpeedDiff;
			}
			else
			{
				mAngleToSpeedRatio = 1;
			}
		}
    }
}
