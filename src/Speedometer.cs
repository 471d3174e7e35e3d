/*
 * Rotates a needle widget about Z in proportion to a clamped speed written through Speed, using a
 * ratio computed once in Awake.
 */
using UnityEngine;

public class Speedometer : MonoBehaviour
{
	public UIWidget		gross;
	
	public float		minAngle = 135.0f;
	public float		maxAngle = -135.0f;
	
	public float		minSpeed;
	public float		maxSpeed = 105.0f;
				
	private float		mAngleDiff;
	private float		mSpeedDiff;
	private float		mAngleToSpeedRatio;
				
	private float		mSpeed;
	
	public float Speed
	{
		set
		{	
			mSpeed = Mathf.Clamp(value, minSpeed, maxSpeed);
			setVisuals();
		}
	}
	
	void setVisuals()
	{
		if (gross != null)
		{
			float angle = minAngle + (mSpeed - minSpeed)*mAngleToSpeedRatio;
			gross.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
		}
	}
	
	void Awake()
	{
		mAngleDiff = (maxAngle-minAngle);
		mSpeedDiff = (maxSpeed-minSpeed);
		
		// Avoids dividing by a zero speed range. A zero angle range also takes this branch, giving
		// one degree per unit.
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
