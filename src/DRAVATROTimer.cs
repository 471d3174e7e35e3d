using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Countdown run on a host behaviour: OnTick when the interval has passed, OnIntegerSubTick with
/// the whole seconds left at each sub-tick. Timer does the counting, in unscaled seconds.
/// </summary>
public class DRAVATROTimer
{
	private Timer mTimer;
	private Timer mSubTimer;
	private bool mIntegerSubTicks;

	public event Action OnTick;
	public event Action<int> OnIntegerSubTick;

	/// <summary>
	/// Every aSubTickInterval seconds the time left is checked; with aIntegerSubTicks it goes to
	/// OnIntegerSubTick in whole seconds, rounded up. A sub-tick a little longer than a second
	/// gives each whole second once: 4 s with 1.1 s reads 3, 2 and 1.
	/// </summary>
	public DRAVATROTimer(float aInterval, string aName, float aSubTickInterval, bool aIntegerSubTicks)
	{
		mTimer = new Timer(aInterval, false, aName);
		mSubTimer = new Timer(aSubTickInterval, false, aName);
		mSubTimer.AutoStart = true;
		mIntegerSubTicks = aIntegerSubTicks;
	}

	public float Interval
	{
		get
		{
			return mTimer.Interval;
		}
	}

	/// <summary>
	/// The time left, from Interval down to 0.
	/// </summary>
	public float Value
	{
		get
		{
			return Mathf.Max(0f, mTimer.Value);
		}
	}

	public bool IsRunning
	{
		get
		{
			return mTimer.IsRunning;
		}
	}

	public bool IsPaused
	{
		get
		{
			return mTimer.IsPaused;
		}
	}

	/// <summary>
	/// Counts down on aHost's coroutines, from the full interval; the callers start it only while it
	/// isn't running.
	/// </summary>
	public void Start(MonoBehaviour aHost)
	{
		mTimer.Start();
		mSubTimer.Start();
		aHost.StartCoroutine(_Run());
	}

	private IEnumerator _Run()
	{
		while (true)
		{
			yield return null;

			if (mTimer.Tick())
			{
				mSubTimer.Stop();
				if (OnTick != null)
				{
					OnTick();
				}
				yield break;
			}

			if (mSubTimer.Tick() && mIntegerSubTicks && OnIntegerSubTick != null)
			{
				OnIntegerSubTick(Mathf.CeilToInt(mTimer.Value));
			}
		}
	}
}
