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

		public static void Destroy(Object aObject)
		{
			Engine.Destroy(aObject);
		}

		public static void Destroy(Object aObject, float aDelay)
		{
			if (aDelay <= 0f)
			{
				Engine.Destroy(aObject);
			}
			else
			{
				Engine.DestroyLater(aObject, aDelay);
			}
		}

		public static void DontDestroyOnLoad(Object aObject)
		{
			GameObject go = aObject as GameObject;
			if (go == null && aObject is Component component)
			{
				go = component.gameObject;
			}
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

		public static Object[] FindObjectsOfType(Type aType)
		{
			return new List<Object>(Engine.FindObjects(aType)).ToArray();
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

		public static Object Instantiate(Object aOriginal)
		{
			return Engine.Instantiate(aOriginal, null, false, Vector3.zero, Quaternion.identity, false);
		}

		public static Object Instantiate(Object aOriginal, Transform aParent)
		{
			return Engine.Instantiate(aOriginal, aParent, false, Vector3.zero, Quaternion.identity, false);
		}

		public static Object Instantiate(Object aOriginal, Transform aParent, bool aInWorldSpace)
		{
			return Engine.Instantiate(aOriginal, aParent, aInWorldSpace, Vector3.zero, Quaternion.identity, false);
		}

		public static Object Instantiate(Object aOriginal, Vector3 aPosition, Quaternion aRotation)
		{
			return Engine.Instantiate(aOriginal, null, false, aPosition, aRotation, true);
		}

		public static Object Instantiate(Object aOriginal, Vector3 aPosition, Quaternion aRotation, Transform aParent)
		{
			return Engine.Instantiate(aOriginal, aParent, false, aPosition, aRotation, true);
		}

		public static T Instantiate<T>(T aOriginal) where T : Object
		{
			return (T)Instantiate((Object)aOriginal);
		}

		public static T Instantiate<T>(T aOriginal, Transform aParent) where T : Object
		{
			return (T)Instantiate((Object)aOriginal, aParent);
		}

		public static T Instantiate<T>(T aOriginal, Transform aParent, bool aInWorldSpace) where T : Object
		{
			return (T)Instantiate((Object)aOriginal, aParent, aInWorldSpace);
		}

		public static T Instantiate<T>(T aOriginal, Vector3 aPosition, Quaternion aRotation) where T : Object
		{
			return (T)Instantiate((Object)aOriginal, aPosition, aRotation);
		}

		public static T Instantiate<T>(T aOriginal, Vector3 aPosition, Quaternion aRotation, Transform aParent) where T : Object
		{
			return (T)Instantiate((Object)aOriginal, aPosition, aRotation, aParent);
		}
	}
}
