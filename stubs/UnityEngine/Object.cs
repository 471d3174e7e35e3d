// Part of the stand-in for the Unity engine: the base of every engine object; a destroyed object equals null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int sNextId = 1;

		private string mName = "";
		private int mInstanceId = sNextId++;
		internal bool mDestroyed;
		internal bool mDestroying;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return mName;
		}

		internal virtual void SetName(string aName)
		{
			mName = aName;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object aOther)
		{
			if (aOther is Object other)
			{
				return this == other;
			}
			return aOther == null && mDestroyed;
		}

		public override int GetHashCode()
		{
			return mInstanceId;
		}

		public static bool operator ==(Object aLeft, Object aRight)
		{
			bool leftNull = ReferenceEquals(aLeft, null) || aLeft.mDestroyed;
			bool rightNull = ReferenceEquals(aRight, null) || aRight.mDestroyed;
			if (leftNull || rightNull)
			{
				return leftNull && rightNull;
			}
			return ReferenceEquals(aLeft, aRight);
		}

		public static bool operator !=(Object aLeft, Object aRight)
		{
			return !(aLeft == aRight);
		}

		public static implicit operator bool(Object aObject)
		{
			return !ReferenceEquals(aObject, null) && !aObject.mDestroyed;
		}

		// Nothing destroys a lone component, so only objects are taken.
		public static void Destroy(GameObject aObject)
		{
			Engine.Destroy(aObject);
		}

		public static void DontDestroyOnLoad(Object aObject)
		{
			GameObject go = aObject as GameObject;
			// A component passed in is ignored here, while Unity also keeps a component's object
			// across loads.
			if (go != null)
			{
				Engine.SetScene(go.transform.root.gameObject, Engine.DontDestroyScene);
			}
		}

		public static Object FindObjectOfType(Type aType)
		{
			foreach (Object found in Engine.FindObjects(aType))
			{
				return found;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object one in Engine.FindObjects(typeof(T)))
			{
				found.Add((T)one);
			}
			return found.ToArray();
		}

		// A fresh copy of a registered prefab, placed at aPosition and turned by aRotation.
		public static Object Instantiate(Object aOriginal, Vector3 aPosition, Quaternion aRotation)
		{
			return Engine.Instantiate(aOriginal, aPosition, aRotation);
		}
	}
}
