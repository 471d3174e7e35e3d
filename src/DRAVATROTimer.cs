using System;
using UnityEngine;

/// <summary>
/// Countdown run on a host behaviour: OnTick when the interval has passed, OnIntegerSubTick with
/// the whole seconds left as they change.
/// </summary>
public class DRAVATROTimer
{
	private float mInterval;
	private float mValue;
	private bool mRunning;
	private bool mPaused;

	public event Action OnTick;
	public event Action<int> OnIntegerSubTick;

	public DRAVATROTimer(float aInterval, string aName, float aSubTickInterval, bool aRealTime)
	{
	}

	public float Interval
	{
		get
		{
			return mInterval;
		}
	}

	public float Value
	{
		get
		{
			return mValue;
		}
	}

	public bool IsRunning
	{
		get
		{
			return mRunning;
		}
	}

	public bool IsPaused
	{
		get
		{
			return mPaused;
		}
	}

	public void Start(MonoBehaviour aHost)
	{
	}
}
