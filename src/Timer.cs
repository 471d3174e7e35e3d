/*
 * Counts a value down from Interval each time a caller invokes Tick, which returns true on the
 * tick it drops below zero. It then either reloads and keeps running (AutoStart) or stops. The
 * decrement is deltaTime divided by timeScale, so it follows real time, and nothing happens while
 * timeScale is 0.
 */
using UnityEngine;

public class Timer
{
	private float mValue;
	private float mInterval;
	private bool mAutoStart;
	private bool mPaused;
	
	private bool mStart;
	private string mName;
	
	public Timer(string name)
	{
		mPaused = false;
		mName = name;
		mAutoStart = false;
		mStart = false;
		mValue = 0;
	}
	
	public Timer(float interval, bool start, string name)
	{
		mPaused = false;
		mName = name;
		mInterval = interval;
		mAutoStart = false;
		mStart = start;
		mValue = interval;
	}
	
	public string Name
	{
		get
		{
			return mName;	
		}
	}
	
	public bool AutoStart
	{
		get
		{
			return mAutoStart;	
		}
		set
		{
			mAutoStart = value;
		}
	}
	
	public float Interval 
	{
		get
		{
			return mInterval;
		}
		set
		{
			mInterval = value;	
			mValue = value;
		}
	}
	
	public float Value
	{
		get
		{
			return mValue;
		}
	}
	
	/// <summary>
	/// When it is already running, this does nothing. After Pause it resumes from the remaining
	/// value; otherwise it reloads Interval. Stop does not set the paused flag, so Start after Stop
	/// begins from the full interval.
	/// </summary>
	public void Start()
	{
		if (!mStart)
		{
			if (!mPaused)
			{
				mValue = mInterval;
			}
			
			mPaused = false;
			mStart = true;
		}
	}
	
	public void Pause()
	{
		mPaused = true;
		mStart = false;
	}
	
	public bool IsRunning
	{
		get
		{
			return mStart == true;	
		}
	}
	
	public bool IsPaused
	{
		get
		{
			return mPaused == true;	
		}
	}
	
	public void Stop()
	{
		mStart = false;
	}
	
	public void Reset()
	{
		mValue = mInterval;	
	}
	
	/// <summary>
	/// For example, deltaTime 0.008 at timeScale 0.5 subtracts 0.016. It fires only once the value
	/// is below zero, not at zero.
	/// </summary>
	public bool Tick()
	{
		if (mStart && Time.timeScale > 0)
		{
			mValue -= Time.deltaTime / Time.timeScale;
			
			if (mValue < 0)
			{
				if (mAutoStart)
				{
					mValue = mInterval;
					mStart = true;
				}
				else
				{
					mStart = false;
				}
				
				
				return true;
			}
		}
		
		return false;
	}
}
