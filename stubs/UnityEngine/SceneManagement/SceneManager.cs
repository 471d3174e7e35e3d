// Part of the stand-in for the Unity engine: loads the scenes that the host registered by name and build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static readonly List<KeyValuePair<Scene, Action>> sRegistered = new List<KeyValuePair<Scene, Action>>();
		private static readonly List<Scene> sLoaded = new List<Scene>();
		private static Scene sActive;
		private static Scene sBuilding;
		private static int sNextHandle = 1;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene()
		{
			if (!sActive.IsValid())
			{
				sActive = new Scene(sNextHandle++, "", -1);
				sLoaded.Add(sActive);
			}
			return sActive;
		}

		// The loaded scene of that name; an invalid scene (buildIndex -1) where none is loaded.
		public static Scene GetSceneByName(string aName)
		{
			return sLoaded.Find(aScene => aScene.name == aName);
		}

		public static void LoadScene(string aName, LoadSceneMode aMode = LoadSceneMode.Single)
		{
			Load(sRegistered.FindIndex(aEntry => aEntry.Key.name == aName), aName, aMode);
		}

		public static void LoadScene(int aBuildIndex, LoadSceneMode aMode = LoadSceneMode.Single)
		{
			Load(sRegistered.FindIndex(aEntry => aEntry.Key.buildIndex == aBuildIndex), "#" + aBuildIndex, aMode);
		}

		public static AsyncOperation LoadSceneAsync(string aName, LoadSceneMode aMode = LoadSceneMode.Single)
		{
			return LoadLater(sRegistered.FindIndex(aEntry => aEntry.Key.name == aName), aName, aMode);
		}

		public static AsyncOperation LoadSceneAsync(int aBuildIndex, LoadSceneMode aMode = LoadSceneMode.Single)
		{
			return LoadLater(sRegistered.FindIndex(aEntry => aEntry.Key.buildIndex == aBuildIndex), "#" + aBuildIndex, aMode);
		}

		internal static void Register(string aName, int aBuildIndex, Action aBuild)
		{
			sRegistered.RemoveAll(aEntry => aEntry.Key.name == aName);
			sRegistered.Add(new KeyValuePair<Scene, Action>(new Scene(-2, aName, aBuildIndex), aBuild));
		}

		internal static Scene SceneForNewObjects()
		{
			return sBuilding.IsValid() ? sBuilding : GetActiveScene();
		}

		internal static bool IsLoaded(Scene aScene)
		{
			return aScene.mHandle == Engine.DontDestroyScene.mHandle || sLoaded.Contains(aScene);
		}

		internal static void Reset()
		{
			sRegistered.Clear();
			sLoaded.Clear();
			sActive = default(Scene);
			sBuilding = default(Scene);
			sceneLoaded = null;
		}

		private static AsyncOperation LoadLater(int aEntry, string aName, LoadSceneMode aMode)
		{
			if (aEntry < 0)
			{
				Debug.LogError("Scene '" + aName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation operation = new AsyncOperation(() => Load(aEntry, aName, aMode));
			Engine.Operations.Add(operation);
			return operation;
		}

		// Single: the scenes loaded before go, but for DontDestroyOnLoad objects; the new scene becomes the active one.
		// Its objects are built with it already loaded, then sceneLoaded is raised.
		private static void Load(int aEntry, string aName, LoadSceneMode aMode)
		{
			if (aEntry < 0)
			{
				Debug.LogError("Scene '" + aName + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			KeyValuePair<Scene, Action> entry = sRegistered[aEntry];
			if (aMode == LoadSceneMode.Single)
			{
				Engine.DestroySceneObjects();
				sLoaded.Clear();
			}
			Scene scene = new Scene(sNextHandle++, entry.Key.name, entry.Key.buildIndex);
			sLoaded.Add(scene);
			if (aMode == LoadSceneMode.Single)
			{
				sActive = scene;
			}
			Scene building = sBuilding;
			sBuilding = scene;
			try
			{
				entry.Value();
			}
			finally
			{
				sBuilding = building;
			}
			if (sceneLoaded != null)
			{
				sceneLoaded(scene, aMode);
			}
		}
	}
}
