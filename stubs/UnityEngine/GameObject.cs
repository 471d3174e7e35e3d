// Part of the stand-in for the Unity engine: an object of a scene holding a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal SceneManagement.Scene mScene;
		internal bool mActiveInHierarchy;
		internal string mPrefabName;
		private readonly Transform mTransform;
		private bool mActiveSelf = true;
		private int mLayer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string aName, params Type[] aComponents)
		{
			name = aName;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			Engine.Register(this);
			foreach (Type type in aComponents)
			{
				AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public int layer
		{
			get { return mLayer; }
			// Any int is kept here, while Unity refuses a layer outside 0 to 31 and logs an error.
			set { mLayer = value; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return mActiveInHierarchy; }
		}

		public void SetActive(bool aValue)
		{
			if (mActiveSelf == aValue)
			{
				return;
			}
			mActiveSelf = aValue;
			Engine.UpdateActive(this);
		}

		public Component AddComponent(Type aType)
		{
			return Engine.AddComponent(this, aType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type aType)
		{
			foreach (Component component in mComponents)
			{
				if (aType.IsInstanceOfType(component) && !component.mDestroyed)
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			object found = GetComponent(typeof(T));
			return found == null ? default(T) : (T)found;
		}

		public T[] GetComponents<T>()
		{
			List<Component> found = new List<Component>();
			Collect(this, typeof(T), true, false, found);
			return Cast<T>(found.ToArray());
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : default(T);
		}

		public Component[] GetComponentsInChildren(Type aType, bool aIncludeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(this, aType, aIncludeInactive, true, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool aIncludeInactive)
		{
			return Cast<T>(GetComponentsInChildren(typeof(T), aIncludeInactive));
		}

		public void SendMessage(string aMethodName)
		{
			SendMessage(aMethodName, null);
		}

		public void SendMessage(string aMethodName, object aValue)
		{
			bool received = false;
			foreach (Component component in mComponents.ToArray())
			{
				received |= Messages.Send(component, aMethodName, aValue);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + aMethodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string aMethodName, object aValue, SendMessageOptions aOptions)
		{
			bool received = false;
			foreach (Component component in GetComponentsInChildren(typeof(MonoBehaviour), false))
			{
				received |= Messages.Send(component, aMethodName, aValue);
			}
			if (!received && aOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + aMethodName + " has no receiver!");
			}
		}

		private static void Collect(GameObject aObject, Type aType, bool aIncludeInactive, bool aRecurse, List<Component> aFound)
		{
			// Only each object's own activeSelf is tested, so under an inactive parent the start
			// object and its active children are still collected; Unity tests activeInHierarchy
			// and collects nothing there.
			if (aRecurse && !aIncludeInactive && !aObject.mActiveSelf)
			{
				return;
			}
			foreach (Component component in aObject.mComponents)
			{
				if (aType.IsInstanceOfType(component) && !component.mDestroyed)
				{
					aFound.Add(component);
				}
			}
			if (aRecurse)
			{
				foreach (Transform child in aObject.mTransform.mChildren)
				{
					Collect(child.gameObject, aType, aIncludeInactive, true, aFound);
				}
			}
		}

		private static T[] Cast<T>(Component[] aComponents)
		{
			T[] result = new T[aComponents.Length];
			for (int i = 0; i < aComponents.Length; i++)
			{
				result[i] = (T)(object)aComponents[i];
			}
			return result;
		}
	}
}
