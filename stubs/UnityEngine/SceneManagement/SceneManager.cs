// Part of the stand-in for the Unity engine: loads the scenes that the host registered by name and build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static readonly List<KeyValuePair<Scene, Action>> sRegistered = new List<KeyValuePair<Scene, Action>>();
		// The one loaded scene; "" (build index -1) where objects are made before any load.
		private static Scene sActive;
		private static int sNextHandle = 1;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene()
		{
			if (!sActive.IsValid())
			{
				sActive = new Scene(sNextHandle++, "", -1);
			}
			return sActive;
		}

		// The loaded scene of that name; an invalid scene (buildIndex -1) where it isn't loaded.
		public static Scene GetSceneByName(string aName)
		{
			return sActive.IsValid() && sActive.name == aName ? sActive : default(Scene);
		}

		public static void LoadScene(string aName)
		{
			int entry = Find(aName);
			if (entry >= 0)
			{
				Load(entry);
			}
		}

		public static AsyncOperation LoadSceneAsync(string aName)
		{
			int entry = Find(aName);
			if (entry < 0)
			{
				return null;
			}
			AsyncOperation operation = new AsyncOperation(() => Load(entry));
			Engine.Operations.Add(operation);
			return operation;
		}

		internal static void Register(string aName, int aBuildIndex, Action aBuild)
		{
			sRegistered.RemoveAll(aEntry => aEntry.Key.name == aName);
			sRegistered.Add(new KeyValuePair<Scene, Action>(new Scene(-2, aName, aBuildIndex), aBuild));
		}

		internal static void Reset()
		{
			sRegistered.Clear();
			sActive = default(Scene);
			sceneLoaded = null;
		}

		// The registered scene of that name; -1, with an error, where there is none.
		private static int Find(string aName)
		{
			int entry = sRegistered.FindIndex(aEntry => aEntry.Key.name == aName);
			if (entry < 0)
			{
				Debug.LogError("Scene '" + aName + "' couldn't be loaded because it has not been added to the build settings.");
			}
			return entry;
		}

		// The scene loaded before goes, but for DontDestroyOnLoad objects; the new scene becomes the active one.
		// Its objects are built with it already loaded, then sceneLoaded is raised.
		private static void Load(int aEntry)
		{
			KeyValuePair<Scene, Action> entry = sRegistered[aEntry];
			Engine.DestroySceneObjects();
			sActive = new Scene(sNextHandle++, entry.Key.name, entry.Key.buildIndex);
			entry.Value();
			if (sceneLoaded != null)
			{
				sceneLoaded(sActive, LoadSceneMode.Single);
			}
		}
	}
}
