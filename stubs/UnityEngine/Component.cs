// Part of the stand-in for the Unity engine: a part attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

		internal override string GetName()
		{
			return mGameObject != null ? mGameObject.name : base.GetName();
		}

		internal override void SetName(string aName)
		{
			if (mGameObject != null)
			{
				mGameObject.name = aName;
			}
			else
			{
				base.SetName(aName);
			}
		}

		public Component GetComponent(Type aType)
		{
			return mGameObject.GetComponent(aType);
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponentInChildren(Type aType)
		{
			return mGameObject.GetComponentInChildren(aType);
		}

		public T GetComponentInChildren<T>()
		{
			return mGameObject.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool aIncludeInactive)
		{
			return mGameObject.GetComponentInChildren<T>(aIncludeInactive);
		}

		public Component GetComponentInParent(Type aType)
		{
			return mGameObject.GetComponentInParent(aType);
		}

		public T GetComponentInParent<T>()
		{
			return mGameObject.GetComponentInParent<T>();
		}

		public Component[] GetComponents(Type aType)
		{
			return mGameObject.GetComponents(aType);
		}

		public T[] GetComponents<T>()
		{
			return mGameObject.GetComponents<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return mGameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool aIncludeInactive)
		{
			return mGameObject.GetComponentsInChildren<T>(aIncludeInactive);
		}

		public Component[] GetComponentsInChildren(Type aType)
		{
			return mGameObject.GetComponentsInChildren(aType);
		}

		public Component[] GetComponentsInChildren(Type aType, bool aIncludeInactive)
		{
			return mGameObject.GetComponentsInChildren(aType, aIncludeInactive);
		}

		public T[] GetComponentsInParent<T>()
		{
			return mGameObject.GetComponentsInParent<T>();
		}

		public void SendMessage(string aMethodName)
		{
			mGameObject.SendMessage(aMethodName);
		}

		public void SendMessage(string aMethodName, object aValue)
		{
			mGameObject.SendMessage(aMethodName, aValue);
		}

		public void SendMessage(string aMethodName, object aValue, SendMessageOptions aOptions)
		{
			mGameObject.SendMessage(aMethodName, aValue, aOptions);
		}

		public void SendMessage(string aMethodName, SendMessageOptions aOptions)
		{
			mGameObject.SendMessage(aMethodName, null, aOptions);
		}

		public void BroadcastMessage(string aMethodName)
		{
			mGameObject.BroadcastMessage(aMethodName);
		}

		public void BroadcastMessage(string aMethodName, object aValue)
		{
			mGameObject.BroadcastMessage(aMethodName, aValue);
		}

		public void BroadcastMessage(string aMethodName, object aValue, SendMessageOptions aOptions)
		{
			mGameObject.BroadcastMessage(aMethodName, aValue, aOptions);
		}

		public void BroadcastMessage(string aMethodName, SendMessageOptions aOptions)
		{
			mGameObject.BroadcastMessage(aMethodName, null, aOptions);
		}
	}
}
