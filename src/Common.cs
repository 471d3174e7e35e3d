/*
 * Holds shared helpers: a stateful Smoothing stepper that eases a value toward a target under a
 * speed limit and an acceleration, simple damping, angle constants, an Android app check and clock
 * readings packed into numbers. Smoothing keeps its motion between calls, so each smoothed value
 * needs its own instance, and each call must get back the last result as current.
 */
using UnityEngine;

public class Common
{
	/// <summary>
	/// Accelerates at acc up to speed, cruises, brakes near the target, and returns the target
	/// itself once it is reached or passed.
	/// </summary>
	public class Smoothing
	{
		private float mCurrentSpeed;
		/// <summary>
		/// Signed distance covered while speeding up; it is cleared only on arrival, not when the
		/// target changes.
		/// </summary>
		private float mAccDistance;

		private float mTarget;
		private float mTotalDistanceABS;
		private float mTotalDistance;

		private bool mNegative;
		/// <summary>
		/// Once braking starts, the speed-up branch is skipped even after the speed falls below the
		/// limit.
		/// </summary>
		private bool mMerging;

		/// <summary>
		/// Set when the target reverses direction while speed-up distance is still recorded; the
		/// short-distance branch then keeps speeding up instead of braking.
		/// </summary>
		private bool mCanMergeEarly;

		public Smoothing()
		{
			mCurrentSpeed = 0;
			mAccDistance = 0;
			mTotalDistanceABS = 0;
			mTotalDistance = 0;
			mTarget = 0;
			mNegative = false;
			mMerging = false;
			mCanMergeEarly = false;
		}

		public float Smooth(float dt, float current, float target, float speed, float acc)
		{
			if (acc < 0)
			{
				acc = -acc;
			}

			if (speed < 0)
			{
				speed = -speed;
			}

			// A new target, or the idle state after arrival, restarts the run from current, while
			// mCurrentSpeed carries over.
			if (mTarget != target || mTotalDistanceABS == 0)
			{
				mTarget = target;
				mTotalDistance = target - current;
				mTotalDistanceABS = Mathf.Abs(mTotalDistance);

				if (mAccDistance != 0 && mNegative != (target < current))
				{
					mCanMergeEarly = true;
				}

				mNegative = target < current;
				mMerging = false;
			}

			if (mNegative)
			{
				acc = -acc;
				speed = -speed;
			}

			float result = current;
			float offset = 0;

			if (mTotalDistanceABS > 0)
			{
				offset = mCurrentSpeed * dt;

				if (acc != 0)
				{
					if (!mMerging && Mathf.Abs(mCurrentSpeed) < Mathf.Abs(speed))
					{
						if (Mathf.Abs(mAccDistance * 2) > mTotalDistanceABS)
						{
							//剩余的距离不够进行减速
							if (mCanMergeEarly)
							{
								offset += acc * dt * dt * 0.5f;
								mCurrentSpeed = mCurrentSpeed + acc * dt;
							}
							else
							{
								offset -= acc * dt * dt * 0.5f;
								mCurrentSpeed = mCurrentSpeed - acc * dt;
							}

							if (IsMergered(result + offset, target))
							{
								mCurrentSpeed = 0;
								mTotalDistanceABS = 0;
								mAccDistance = 0;
								mCanMergeEarly = false;
								return target;
							}
						}
						else
						{
							offset += acc * dt * dt * 0.5f;
							mCurrentSpeed = acc * dt + mCurrentSpeed;
							mAccDistance += offset;
							
							if (IsMergered(result + offset, target))
							{
								mCurrentSpeed = 0;
								mTotalDistanceABS = 0;
								mAccDistance = 0;
								mCanMergeEarly = false;
								return target;
							}
						}

					}
					// Brakes within v * v / 2a of the target: the distance spent speeding up can hold a
					// step past full speed, so braking there stopped short and rocked about the target.
					else if (Mathf.Abs(target - current) < speed * speed / (2 * Mathf.Abs(acc)))
					{
						offset -= acc * dt * dt * 0.5f;
						mCurrentSpeed = - acc * dt + mCurrentSpeed;
						mMerging = true;

						if (IsMergered(result + offset, target))
						{
							mCurrentSpeed = 0;
							mTotalDistanceABS = 0;
							mAccDistance = 0;
							mCanMergeEarly = false;
							return target;
						}
					}
					else
					{
						mCurrentSpeed = speed;
					}
				}
			}

			result += offset;
			if (IsMergered(result, target))
			{
				mCurrentSpeed = 0;
				mTotalDistanceABS = 0;
				mAccDistance = 0;
				return target;
			}
			
			return result;
		}

		/// <summary>
		/// Reached or passed in the direction of travel, so a step that overshoots counts as
		/// arrival.
		/// </summary>
		private bool IsMergered(float current, float target)
		{
			if (mNegative)
			{
				if (current <= target)
				{
					return true;
				}
			}
			else
			{
				if (current >= target)
				{
					return true;
				}
			}

			return false;
		}
	}

	public const float RAD2DEG = (180f / Mathf.PI);
	public const float DEG2RAD = (Mathf.PI / 180f);

	public static float SmoothStep(float from, float to, float t)
	{
		return Mathf.SmoothStep(from, to, t);
	}

	#region Inertial Damp Declaration
	/// <summary>
	/// Shrinks the gap by the fraction dT / smoothTime on each call: previous 10, target 0,
	/// smoothTime 1 and dT 0.1 give 0 + 10 × 0.9 = 9.
	/// </summary>
	public static float InertialDamp(float previousValue, float targetValue, float smoothTime, float dT)
	{
		float vel = previousValue - targetValue;
		float deltaVel = vel + dT * (-1 / smoothTime * vel);

		return targetValue + deltaVel;
	}
	#endregion
	
	/// <summary>
	/// Only Android is queried, and every other platform gets true. An exception from the lookup is
	/// logged and counts as not installed, because launchIntent stays null.
	/// </summary>
	public static bool IsAppInstalled(string bundleID) 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"); 
			AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
			DRAVATROSingletone<DRAVATROUtils>.Instance.Log(" ********LaunchOtherApp ");
			AndroidJavaObject launchIntent = null;
			try 
			{
				launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
			} 
			catch (System.Exception e) 
			{
				DRAVATROSingletone<DRAVATROUtils>.Instance.Log("exception"+e.Message);
			}
			
			if (launchIntent == null)
			{
				return false;
			}
		}
		return true;
	}
	
	public static long GetTimeSeconds()
	{
		// Whole seconds of UTC time since the fixed start built here; the cast drops the fraction.
		System.TimeSpan t = (System.DateTime.UtcNow - new System.DateTime(2015,1,1));
		return (long)t.TotalSeconds;
	}
	
	public static long GetDateWithSeconds()
	{
		// Local time as digits in year, month, day, hour, minute, second order, so a larger number
		// is a later time.
		string timeStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
		long timeLong = 20150101000000;
		long.TryParse(timeStr, out timeLong);
		
		return timeLong;
	}
	
	public static int GetDate()
	{
		// The same packing cut off at the hour, ten digits held in an int.
		string timeStr = System.DateTime.Now.ToString("yyyyMMddHH");
		int timeLong = 2015010100;
		int.TryParse(timeStr, out timeLong);
		
		return timeLong;
	}
}
