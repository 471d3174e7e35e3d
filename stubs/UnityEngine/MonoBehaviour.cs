// Part of the stand-in for the Unity engine: the base of the game's scripts; runs coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;
		internal bool mEnableCalled;
		internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator aRoutine)
		{
			Coroutine coroutine = new Coroutine(this, aRoutine);
			if (mDestroyed || !mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				// Unity returns null here; this stub hands back a Coroutine already marked done.
				coroutine.mDone = true;
				return coroutine;
			}
			mCoroutines.Add(coroutine);
			Engine.Coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}

		public void StopCoroutine(IEnumerator aRoutine)
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				if (coroutine.mRoutine == aRoutine)
				{
					coroutine.Stop();
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				coroutine.Stop();
			}
		}
	}
}
