/*
 * Maps a value linearly onto a sprite's fill amount, using the same Awake ratio as the rotating
 * meters, with minAngle and maxAngle read as fill fractions.
 */
using UnityEngine;

public class RPMMeterLinear : MonoBehaviour
{
	public UISprite		needle;
	
	public float		minAngle = 0;
	public float		maxAngle = 1;
	
	public float		minValue;
	public float		maxValue = 105.0f;
						
	private float		mAngleDiff;
	private float		mSpeedDiff;
	private float		mAngleToSpeedRatio;
						
	private float		mValue;
	private float		mRandomValue;
	private float		mRandomCoefficient;
	private float		mRandomTime;
						
	private float		mColor3Timer;
	
	public float Value
	{
		set
		{	
			// The upper clamp is twice maxValue. With defaults of 0 to 105 and 0 to 1, a value of
			// 52.5 fills 0.5 and 210 gives 2.
			mValue = Mathf.Clamp(value, minValue, maxValue*2);
			setVisuals();
		}
	}
	
	void setVisuals()
	{
		if (needle != null)
		{
			float angle = minAngle + (mValue - minValue)*mAngleToSpeedRatio;
			needle.fillAmount = angle;
		}
	}
	
	void Awake()
	{
		mAngleDiff = (maxAngle-minAngle);
		mSpeedDiff = (maxValue-minValue);
		
		mRandomTime = 0;
		mRandomValue = 0;
		mColor3Timer = 0;
		
		mRandomCoefficient = mSpeedDiff*0.015f;
		
		if ((mAngleDiff != 0) && (mSpeedDiff != 0))
		{
			mAngleToSpeedRatio = mAngleDiff/mSpeedDiff;
		}
		else
		{
			mAngleToSpeedRatio = 1;
		}
	}
}
