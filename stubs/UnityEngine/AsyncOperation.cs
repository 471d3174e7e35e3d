// Part of the stand-in for the Unity engine: a scene load spread over a few frames; a coroutine can wait for it.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		private readonly Action mComplete;
		private float mProgress;
		private bool mDone;

		internal AsyncOperation(Action aComplete)
		{
			mComplete = aComplete;
		}

		public float progress
		{
			get { return mProgress; }
		}

		public bool isDone
		{
			get { return mDone; }
		}

		// Each frame the progress rises to 0.9; the frame after, the work is done.
		internal void Tick()
		{
			if (mProgress < 0.9f)
			{
				mProgress = Math.Min(0.9f, mProgress + 0.3f);
				return;
			}
			Engine.Operations.Remove(this);
			mComplete();
			mProgress = 1f;
			mDone = true;
		}
	}
}
