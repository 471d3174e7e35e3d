using UnityEngine;
using System.Collections;

/// <summary>
/// Runs an action every frame, or every delta seconds of real time, until runTime elapses, then
/// calls onLastTick once. Cancel stops it at once, without onLastTick, so that a new run can
/// replace it.
/// </summary>
public class CoroutineThread
{
	private float mRunTime;
	private bool mCancelled;

	private bool mIsRunning;

	private float mTargetDeltaTime;

	private MonoBehaviour mBehaviour;
	private IEnumerator mRoutine;

	public CoroutineThread()
	{
		mRunTime = 0;
		mCancelled = false;
		mBehaviour = null;
		mRoutine = null;
		mTargetDeltaTime = -1;
	}

	public static CoroutineThread GetNewInstance()
	{
		return new CoroutineThread();
	}

	public bool IsRunning
	{
		get { return mIsRunning; }
	}

	public void Cancel()
	{
		mCancelled = true;
		mIsRunning = false;

		if (mBehaviour != null && mRoutine != null)
		{
			mBehaviour.StopCoroutine(mRoutine);
		}
	}

	public void Tick(MonoBehaviour behaviour, float runTime, System.Action action, 
	                 System.Action onLastTick = null)
	{
		mRunTime = 0;
		mRoutine = _Tick(runTime, action, onLastTick);
		mBehaviour = behaviour;
		mTargetDeltaTime = -1;
		behaviour.StartCoroutine(mRoutine);
	}

	public void TickWithDelta(MonoBehaviour behaviour, float runTime, float delta, System.Action action, 
	                          System.Action onLastTick = null)
	{
		mRunTime = 0;
		mRoutine = _Tick(runTime, action, onLastTick);
		mBehaviour = behaviour;
		mTargetDeltaTime = delta;
		behaviour.StartCoroutine(mRoutine);
	}
	
	private IEnumerator _Tick(float runTime, System.Action action, 
	                          System.Action onLastTick = null)
	{
		mCancelled = false;
		do
		{
			if (action != null)
			{
				action();
			}
			
			// Real time: the wait that follows, or the frame's unscaled time.
			mRunTime += mTargetDeltaTime > 0 ? mTargetDeltaTime : Time.unscaledDeltaTime;
			
			mIsRunning = true;
			
			if (mTargetDeltaTime > 0)
			{
				yield return new WaitForSecondsRealtime(mTargetDeltaTime);
			}
			else
			{
				yield return null;
			}
			
		}while(mRunTime < runTime && !mCancelled);

		// One extra wait before onLastTick lets the last action's effects settle a frame.
		if (mTargetDeltaTime > 0)
		{
			yield return new WaitForSecondsRealtime(mTargetDeltaTime);
		}
		else
		{
			yield return null;
		}

		if (onLastTick != null)
		{
			onLastTick();
		}

		mIsRunning = false;
	}
}
