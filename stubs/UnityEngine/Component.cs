// Part of the stand-in for the Unity engine: a part attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		/// <summary>
		/// Here gameObject still returns its object after the component is destroyed; Unity throws
		/// MissingReferenceException on a destroyed component instead.
		/// </summary>
		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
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

		public T GetComponentInChildren<T>()
		{
			return mGameObject.GetComponentInChildren<T>();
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

		public void SendMessage(string aMethodName)
		{
			mGameObject.SendMessage(aMethodName);
		}

		public void SendMessage(string aMethodName, object aValue)
		{
			mGameObject.SendMessage(aMethodName, aValue);
		}
	}
}
