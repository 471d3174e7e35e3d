// Part of the stand-in for the Unity engine: the host's controls, for the example and the tests (nothing in src/ calls them).
using System;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Destroys every object (no messages run), forgets the registered scenes and prefabs; no scene is active; the clock starts again;
		// PlayerPrefs reads its file again, as at a start of the program.
		public static void Reset()
		{
			Engine.Reset();
		}

		// Points Application.persistentDataPath, and so PlayerPrefs' file, at aPath.
		public static void SetPersistentDataPath(string aPath)
		{
			Application.sPersistentDataPath = aPath;
			PlayerPrefs.Reset();
		}

		// aBuild creates the scene's objects with new GameObject(...) and AddComponent when SceneManager loads it.
		public static void RegisterScene(string aName, int aBuildIndex, Action aBuild)
		{
			SceneManagement.SceneManager.Register(aName, aBuildIndex, aBuild);
		}

		// aBuild creates the prefab's objects: Resources.Load(aName) builds the prefab once, Instantiate a fresh copy.
		public static void RegisterPrefab(string aName, Func<GameObject> aBuild)
		{
			Engine.RegisterPrefab(aName, aBuild);
		}

		// One frame: the clock advances, pending scene loads go on, then Start where due, Update, coroutines, LateUpdate, triggers.
		public static void Step(float aDeltaTime = 1f / 60f)
		{
			Engine.Step(aDeltaTime);
		}

		public static void Steps(int aFrames, float aDeltaTime = 1f / 60f)
		{
			for (int i = 0; i < aFrames; i++)
			{
				Engine.Step(aDeltaTime);
			}
		}

		// Steps frames until aSeconds of real (unscaled) time have passed.
		public static void RunFor(float aSeconds, float aDeltaTime = 1f / 60f)
		{
			float end = Time.unscaledTime + aSeconds - aDeltaTime * 0.5f;
			while (Time.unscaledTime < end)
			{
				Engine.Step(aDeltaTime);
			}
		}
	}
}
