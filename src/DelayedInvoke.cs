/*
 * Calls an action with up to four arguments after a delay in real seconds, run as a coroutine on
 * the MonoBehaviour passed in, or at once when the delay is zero. A single cancel flag is read
 * after each wait ends, so Cancel skips every call still waiting on this instance. Any later
 * InvokeLater clears the flag again for those waiting calls too. Unity stops the coroutine if that
 * MonoBehaviour is destroyed or its object is deactivated, and the action then never runs.
 */
using UnityEngine;
using System.Collections;

public class DelayedInvoke
{
	/// <summary>
	/// Read when a wait ends, not when it starts; Cancel does not stop the coroutine.
	/// </summary>
	private bool mCanceled;

	public DelayedInvoke()
	{
		mCanceled = false;
	}

	/// <summary>
	/// Schedules at construction; with a zero delay the action runs inside the constructor.
	/// </summary>
	public DelayedInvoke(MonoBehaviour monoBehaviour, float delay, System.Action invokeMethod)
	{
		mCanceled = false;
		if (invokeMethod != null)
		{
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, delay));
			}
			else
			{
				invokeMethod();
			}
		}
	}

	/// <summary>
	/// Has no effect on an action that has already run, including a zero-delay one.
	/// </summary>
	public void Cancel()
	{
		mCanceled = true;
	}

	public static DelayedInvoke GetNewInstance()
	{
		return new DelayedInvoke();
	}

	/// <summary>
	/// A null action leaves the cancel flag as it was and does nothing.
	/// </summary>
	public void InvokeLater(MonoBehaviour monoBehaviour, float delay, System.Action invokeMethod)
	{
		if (invokeMethod != null)
		{
			mCanceled = false;
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, delay));
			}
			else
			{
				invokeMethod();
			}
		}
	}

	public void InvokeLater<T>(MonoBehaviour monoBehaviour, float delay, System.Action<T> invokeMethod, T param)
	{
		if (invokeMethod != null)
		{
			mCanceled = false;
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, param, delay));
			}
			else
			{
				invokeMethod(param);
			}
		}
	}

	public void InvokeLater<T, T1>(MonoBehaviour monoBehaviour, float delay, System.Action<T, T1> invokeMethod, T param, T1 param1)
	{
		if (invokeMethod != null)
		{
			mCanceled = false;
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, param, param1, delay));
			}
			else
			{
				invokeMethod(param, param1);
			}
		}
	}

	public void InvokeLater<T, T1, T2>(MonoBehaviour monoBehaviour, float delay, System.Action<T, T1, T2> invokeMethod, T param, T1 param1, T2 param2)
	{
		if (invokeMethod != null)
		{
			mCanceled = false;
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, param, param1, param2, delay));
			}
			else
			{
				invokeMethod(param, param1, param2);
			}
		}
	}

	public void InvokeLater<T, T1, T2, T3>(MonoBehaviour monoBehaviour, float delay, System.Action<T, T1, T2, T3> invokeMethod, T param, T1 param1, T2 param2, T3 param3)
	{
		if (invokeMethod != null)
		{
			mCanceled = false;
			if (delay != 0f)
			{
				monoBehaviour.StartCoroutine(_InvokeDelegate(invokeMethod, param, param1, param2, param3, delay));
			}
			else
			{
				invokeMethod(param, param1, param2, param3);
			}
		}
	}

	/// <summary>
	/// WaitForSecondsRealtime ignores Time.timeScale, so the delay still passes while a zero time
	/// scale pauses the game.
	/// </summary>
	private IEnumerator _InvokeDelegate(System.Action aAction, float aDelay)
	{
		yield return new WaitForSecondsRealtime(aDelay);
		if (!mCanceled)
		{
			aAction();
		}
	}

	private IEnumerator _InvokeDelegate<T>(System.Action<T> aAction, T param, float aDelay)
	{
		yield return new WaitForSecondsRealtime(aDelay);
		if (!mCanceled)
		{
			aAction(param);
		}
	}

	private IEnumerator _InvokeDelegate<T, T1>(System.Action<T, T1> aAction, T param, T1 param1, float aDelay)
	{
		yield return new WaitForSecondsRealtime(aDelay);
		if (!mCanceled)
		{
			aAction(param, param1);
		}
	}

	private IEnumerator _InvokeDelegate<T, T1, T2>(System.Action<T, T1, T2> aAction, T param, T1 param1, T2 param2, float aDelay)
	{
		yield return new WaitForSecondsRealtime(aDelay);
		if (!mCanceled)
		{
			aAction(param, param1, param2);
		}
	}

	private IEnumerator _InvokeDelegate<T, T1, T2, T3>(System.Action<T, T1, T2, T3> aAction, T param, T1 param1, T2 param2, T3 param3, float aDelay)
	{
		yield return new WaitForSecondsRealtime(aDelay);
		if (!mCanceled)
		{
			aAction(param, param1, param2, param3);
		}
	}
}
