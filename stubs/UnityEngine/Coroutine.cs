// Part of the stand-in for the Unity engine: a running coroutine of a MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		internal readonly IEnumerator mRoutine;
		internal bool mDone;
		private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		private object mWaitFor;
		private int mWaitFrame;
		private float mWaitUntil;

		internal Coroutine(MonoBehaviour aOwner, IEnumerator aRoutine)
		{
			mOwner = aOwner;
			mRoutine = aRoutine;
			mStack.Push(aRoutine);
		}

		internal bool IsReady()
		{
			if (mWaitFrame >= Time.frameCount)
			{
				return false;
			}
			if (mWaitFor is WaitForSeconds)
			{
				return Time.time >= mWaitUntil;
			}
			if (mWaitFor is WaitForSecondsRealtime)
			{
				return Time.unscaledTime >= mWaitUntil;
			}
			if (mWaitFor is Coroutine coroutine)
			{
				return coroutine.mDone;
			}
			if (mWaitFor is AsyncOperation operation)
			{
				return operation.isDone;
			}
			// Any other yielded value only waits for a later frame here; Unity, for one, resumes a
			// yielded WaitForEndOfFrame within the same frame.
			return true;
		}

		internal void Resume()
		{
			while (!mDone)
			{
				if (mStack.Count == 0)
				{
					Stop();
					return;
				}
				IEnumerator top = mStack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					mStack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					mStack.Push(nested);
					continue;
				}
				mWaitFor = current;
				mWaitFrame = Time.frameCount;
				if (current is WaitForSeconds wait)
				{
					mWaitUntil = Time.time + wait.mSeconds;
				}
				else if (current is WaitForSecondsRealtime waitRealtime)
				{
					mWaitUntil = Time.unscaledTime + waitRealtime.mSeconds;
				}
				return;
			}
		}

		internal void Stop()
		{
			mDone = true;
			mOwner.mCoroutines.Remove(this);
			Engine.Coroutines.Remove(this);
		}
	}
}
