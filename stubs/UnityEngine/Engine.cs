// Part of the stand-in for the Unity engine: the world of objects, their life cycle and the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly Scene DontDestroyScene = new Scene(-1, "DontDestroyOnLoad", -1);
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> Operations = new List<AsyncOperation>();
		private static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		private static readonly Dictionary<string, Func<GameObject>> sPrefabs = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<string, GameObject> sAssets = new Dictionary<string, GameObject>();
		private static int sPrefabDepth;

		internal static void Register(GameObject aObject)
		{
			sObjects.Add(aObject);
			if (sPrefabDepth == 0)
			{
				aObject.mScene = SceneManager.GetActiveScene();
				aObject.mActiveInHierarchy = true;
			}
		}

		internal static IEnumerable<Object> FindObjects(Type aType)
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (!go.mActiveInHierarchy || go.mDestroyed)
				{
					continue;
				}
				foreach (Component component in go.mComponents.ToArray())
				{
					if (aType.IsInstanceOfType(component) && !component.mDestroyed)
					{
						yield return component;
					}
				}
			}
		}

		internal static Component AddComponent(GameObject aObject, Type aType)
		{
			// Adding to a destroyed object returns null here; Unity throws
			// MissingReferenceException instead.
			if (aObject.mDestroyed)
			{
				return null;
			}
			foreach (RequireComponent require in aType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (aObject.GetComponent(require.mType) == null)
				{
					AddComponent(aObject, require.mType);
				}
			}
			Component component = (Component)Activator.CreateInstance(aType, true);
			component.mGameObject = aObject;
			aObject.mComponents.Add(component);
			if (component is Collider collider)
			{
				Physics.Colliders.Add(collider);
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				sBehaviours.Add(behaviour);
				if (aObject.mActiveInHierarchy)
				{
					Activate(behaviour);
				}
			}
			return component;
		}

		// Awake on the first activation, then OnEnable where the script is enabled.
		private static void Activate(MonoBehaviour aBehaviour)
		{
			if (!aBehaviour.mAwoken)
			{
				aBehaviour.mAwoken = true;
				Messages.Send(aBehaviour, "Awake", null);
			}
			if (aBehaviour.mEnabled && !aBehaviour.mEnableCalled && !aBehaviour.mDestroyed && aBehaviour.mGameObject.mActiveInHierarchy)
			{
				aBehaviour.mEnableCalled = true;
				Messages.Send(aBehaviour, "OnEnable", null);
			}
		}

		private static void Deactivate(MonoBehaviour aBehaviour)
		{
			if (aBehaviour.mEnableCalled)
			{
				aBehaviour.mEnableCalled = false;
				Messages.Send(aBehaviour, "OnDisable", null);
			}
		}

		internal static void EnabledChanged(Behaviour aBehaviour)
		{
			MonoBehaviour behaviour = aBehaviour as MonoBehaviour;
			if (behaviour == null || behaviour.mDestroyed || !behaviour.mGameObject.mActiveInHierarchy)
			{
				return;
			}
			if (behaviour.mEnabled)
			{
				Activate(behaviour);
			}
			else
			{
				Deactivate(behaviour);
			}
		}

		// Brings the object and its children in line with their active state; runs the messages of those that change.
		internal static void UpdateActive(GameObject aObject)
		{
			Transform parent = aObject.transform.mParent;
			bool active = aObject.activeSelf && !aObject.mDestroyed && (parent == null ? aObject.mScene.mHandle != 0 : parent.gameObject.mActiveInHierarchy);
			if (active == aObject.mActiveInHierarchy)
			{
				return;
			}
			aObject.mActiveInHierarchy = active;
			foreach (Component component in aObject.mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour == null || behaviour.mDestroyed)
				{
					continue;
				}
				if (active)
				{
					Activate(behaviour);
				}
				else
				{
					Deactivate(behaviour);
					behaviour.StopAllCoroutines();
				}
			}
			foreach (Transform child in aObject.transform.mChildren.ToArray())
			{
				UpdateActive(child.gameObject);
			}
		}

		internal static void ParentChanged(GameObject aObject)
		{
			Transform parent = aObject.transform.mParent;
			if (parent != null)
			{
				SetScene(aObject, parent.gameObject.mScene);
			}
			UpdateActive(aObject);
		}

		internal static void SetScene(GameObject aObject, Scene aScene)
		{
			aObject.mScene = aScene;
			foreach (Transform child in aObject.transform.mChildren)
			{
				SetScene(child.gameObject, aScene);
			}
		}

		internal static void Destroy(GameObject aObject)
		{
			if (ReferenceEquals(aObject, null) || aObject.mDestroyed || aObject.mDestroying)
			{
				return;
			}
			// Destruction happens at once here, with its OnDisable and OnDestroy messages; Unity's
			// Object.Destroy waits until the end of the current frame.
			DestroyObject(aObject);
			Transform parent = aObject.transform.mParent;
			if (parent != null)
			{
				parent.mChildren.Remove(aObject.transform);
			}
		}

		private static void DestroyObject(GameObject aObject)
		{
			aObject.mDestroying = true;
			foreach (Component component in aObject.mComponents.ToArray())
			{
				DestroyComponent(component);
			}
			foreach (Transform child in aObject.transform.mChildren.ToArray())
			{
				DestroyObject(child.gameObject);
			}
			aObject.mDestroyed = true;
			aObject.mActiveInHierarchy = false;
			sObjects.Remove(aObject);
		}

		private static void DestroyComponent(Component aComponent)
		{
			MonoBehaviour behaviour = aComponent as MonoBehaviour;
			if (behaviour != null)
			{
				Deactivate(behaviour);
				if (behaviour.mAwoken)
				{
					Messages.Send(behaviour, "OnDestroy", null);
				}
				behaviour.StopAllCoroutines();
				sBehaviours.Remove(behaviour);
			}
			else if (aComponent is Collider collider)
			{
				Physics.Colliders.Remove(collider);
			}
			aComponent.mDestroyed = true;
		}

		// Destroys every object of the scenes that are loaded but those kept by DontDestroyOnLoad; prefab copies stay.
		internal static void DestroySceneObjects()
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (go.transform.mParent == null && go.mScene.mHandle != 0 && go.mScene.mHandle != DontDestroyScene.mHandle)
				{
					Destroy(go);
				}
			}
		}

		internal static void RegisterPrefab(string aName, Func<GameObject> aBuild)
		{
			sPrefabs[aName] = aBuild;
			sAssets.Remove(aName);
		}

		// The prefab of that name, built once outside any scene (no messages run), or null where none is registered.
		internal static GameObject LoadPrefab(string aName)
		{
			GameObject asset;
			if (!sAssets.TryGetValue(aName, out asset) && sPrefabs.ContainsKey(aName))
			{
				asset = BuildPrefab(aName);
				sAssets[aName] = asset;
			}
			return asset;
		}

		private static GameObject BuildPrefab(string aName)
		{
			sPrefabDepth++;
			GameObject root;
			try
			{
				root = sPrefabs[aName]();
			}
			finally
			{
				sPrefabDepth--;
			}
			root.mPrefabName = aName;
			return root;
		}

		// A fresh copy of the prefab, built into the scene of new objects, where its messages run.
		internal static GameObject Instantiate(Object aOriginal, Vector3 aPosition, Quaternion aRotation)
		{
			GameObject original = aOriginal as GameObject;
			// Only the root of a registered prefab can be copied here, and the copy is rebuilt by
			// the prefab's builder rather than cloned, so changes made to the loaded original are
			// not carried over; Unity clones any object as it stands.
			if (original == null || original.mPrefabName == null)
			{
				Debug.LogError("Instantiate: " + aOriginal + " is not a registered prefab.");
				return null;
			}
			GameObject copy = BuildPrefab(original.mPrefabName);
			copy.name = original.name + "(Clone)";
			copy.transform.position = aPosition;
			copy.transform.rotation = aRotation;
			SetScene(copy, SceneManager.GetActiveScene());
			UpdateActive(copy);
			return copy;
		}

		internal static void Step(float aDeltaTime)
		{
			Time.Advance(aDeltaTime);
			foreach (AsyncOperation operation in Operations.ToArray())
			{
				operation.Tick();
			}
			MonoBehaviour[] behaviours = sBehaviours.ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.mStarted && IsRunning(behaviour))
				{
					behaviour.mStarted = true;
					Messages.Send(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.mStarted && IsRunning(behaviour))
				{
					Messages.Send(behaviour, "Update", null);
				}
			}
			foreach (Coroutine coroutine in Coroutines.ToArray())
			{
				if (!coroutine.mDone && coroutine.IsReady())
				{
					coroutine.Resume();
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.mStarted && IsRunning(behaviour))
				{
					Messages.Send(behaviour, "LateUpdate", null);
				}
			}
			// Trigger updates run once a frame here, after LateUpdate; Unity steps its physics,
			// triggers included, at a fixed rate before Update.
			Physics.UpdateTriggers();
		}

		private static bool IsRunning(MonoBehaviour aBehaviour)
		{
			return !aBehaviour.mDestroyed && aBehaviour.mEnabled && aBehaviour.mAwoken && aBehaviour.mGameObject.mActiveInHierarchy;
		}

		/// <summary>
		/// Marks every object and component destroyed without sending OnDisable or OnDestroy,
		/// unlike Unity when the application quits, which sends them.
		/// </summary>
		internal static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				foreach (Component component in go.mComponents)
				{
					component.mDestroyed = true;
				}
				go.mDestroyed = true;
				go.mActiveInHierarchy = false;
			}
			sObjects.Clear();
			sBehaviours.Clear();
			Coroutines.Clear();
			Operations.Clear();
			sPrefabs.Clear();
			sAssets.Clear();
			sPrefabDepth = 0;
			Physics.Reset();
			SceneManager.Reset();
			Time.Reset();
			PlayerPrefs.Reset();
		}
	}
}
