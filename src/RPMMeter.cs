/*
 * Drives a needle and a tinted sprite from a value the caller writes through Value. The setter
 * clamps it and adds a small random jitter, then setVisuals maps it onto an angle and picks a
 * colour band, blinking in the top band. Awake must run first, since it computes the
 * angle-per-unit ratio and the jitter size.
 */
using UnityEngine;

public class RPMMeter : MonoBehaviour
{
	public UIWidget		needle;
	public UISprite		Effect;
						
	public Color		color1;
	public Color		color2;
	public Color		color3;
						
	public float		minAngle = 135.0f;
	public float		maxAngle = -135.0f;
	
	public float		minValue;
	public float		maxValue = 105.0f;
	public float		color1Threshold;
	public float		color2Threshold;
	public float		color3BlinkTime;
						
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
			mValue = Mathf.Clamp(value, minValue, maxValue);
			
			mRandomTime = mRandomTime + Time.deltaTime;
			// Jitter is redrawn, within plus or minus 1.5% of the range, once more than 0.05 s of
			// frame time builds up across calls. Lerping toward mValue plus jitter adds jitter
			// times deltaTime.
			if (mRandomTime > 0.05f)
			{
				mRandomTime = 0;
				mRandomValue = UnityEngine.Random.Range(-mRandomCoefficient, mRandomCoefficient);
			}
			
			float lValue = mValue+mRandomValue;
			mValue = Mathf.Lerp(mValue, lValue, Time.deltaTime);
			setVisuals();
		}
	}
	
	void setVisuals()
	{
		if (needle != null)
		{
			// With the defaults of 135 to -135 degrees and 0 to 105, the ratio is about -2.571, so
			// 52.5 gives 0 degrees.
			float angle = minAngle + (mValue - minValue)*mAngleToSpeedRatio;
			needle.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
		}
		
		if (Effect != null)
		{
			if (mValue < color1Threshold)
			{
				Effect.color = color1;
				mColor3Timer = 0;
			}
			else if (mValue < color2Threshold)
			{
				Effect.color = color2;
				mColor3Timer = 0;
			}
			else
			{
				// Shows color3 until color3BlinkTime, then white until 1.5 times that, then
				// restarts. The timer advances only when Value is set.
				mColor3Timer = mColor3Timer + Time.deltaTime;
				if (mColor3Timer < color3BlinkTime)
				{
					Effect.color = color3;
				}
				else
				{
					Effect.color = Color.white;
					if (mColor3Timer > color3BlinkTime*1.5f)
					{
						mColor3Timer = 0;
					}
				}
			}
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
