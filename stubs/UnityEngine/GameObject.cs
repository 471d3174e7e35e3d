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
		private string mTag = "Untagged";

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
			set { mLayer = value; }
		}

		public string tag
		{
			get { return mTag; }
			set { mTag = value; }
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

		public Component[] GetComponents(Type aType)
		{
			List<Component> found = new List<Component>();
			Collect(this, aType, true, false, found);
			return found.ToArray();
		}

		public T[] GetComponents<T>()
		{
			return Cast<T>(GetComponents(typeof(T)));
		}

		public Component GetComponentInChildren(Type aType)
		{
			return GetComponentInChildren(aType, false);
		}

		public Component GetComponentInChildren(Type aType, bool aIncludeInactive)
		{
			Component[] found = GetComponentsInChildren(aType, aIncludeInactive);
			return found.Length > 0 ? found[0] : null;
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool aIncludeInactive)
		{
			object found = GetComponentInChildren(typeof(T), aIncludeInactive);
			return found == null ? default(T) : (T)found;
		}

		public Component[] GetComponentsInChildren(Type aType)
		{
			return GetComponentsInChildren(aType, false);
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

		public Component GetComponentInParent(Type aType)
		{
			for (Transform current = mTransform; current != null; current = current.parent)
			{
				Component found = current.gameObject.GetComponent(aType);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			object found = GetComponentInParent(typeof(T));
			return found == null ? default(T) : (T)found;
		}

		public T[] GetComponentsInParent<T>()
		{
			List<Component> found = new List<Component>();
			for (Transform current = mTransform; current != null; current = current.parent)
			{
				found.AddRange(current.gameObject.GetComponents(typeof(T)));
			}
			return Cast<T>(found.ToArray());
		}

		public void SendMessage(string aMethodName)
		{
			SendMessage(aMethodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string aMethodName, object aValue)
		{
			SendMessage(aMethodName, aValue, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string aMethodName, object aValue, SendMessageOptions aOptions)
		{
			bool received = false;
			foreach (Component component in mComponents.ToArray())
			{
				received |= Messages.Send(component, aMethodName, aValue);
			}
			if (!received && aOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + aMethodName + " has no receiver!");
			}
		}

		public void SendMessage(string aMethodName, SendMessageOptions aOptions)
		{
			SendMessage(aMethodName, null, aOptions);
		}

		public void BroadcastMessage(string aMethodName)
		{
			BroadcastMessage(aMethodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string aMethodName, object aValue)
		{
			BroadcastMessage(aMethodName, aValue, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string aMethodName, object aValue, SendMessageOptions aOptions)
		{
			bool received = false;
			foreach (Component component in GetComponentsInChildren(typeof(MonoBehaviour)))
			{
				received |= Messages.Send(component, aMethodName, aValue);
			}
			if (!received && aOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + aMethodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string aMethodName, SendMessageOptions aOptions)
		{
			BroadcastMessage(aMethodName, null, aOptions);
		}

		private static void Collect(GameObject aObject, Type aType, bool aIncludeInactive, bool aRecurse, List<Component> aFound)
		{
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
