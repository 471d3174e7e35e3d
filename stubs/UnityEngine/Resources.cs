// Part of the stand-in for the Unity engine: loads the prefabs that the host registered by name.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		// The registered prefab (a GameObject outside any scene, to hand to Instantiate) or its component of that type;
		// other engine types stand for missing art and come back blank; null where nothing fits.
		public static Object Load(string aPath, Type aType)
		{
			GameObject prefab = Engine.LoadPrefab(aPath);
			if (prefab != null)
			{
				return aType.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(aType);
			}
			if (typeof(Component).IsAssignableFrom(aType) || aType == typeof(GameObject) || aType == typeof(Object) || aType.IsAbstract || aType.GetConstructor(Type.EmptyTypes) == null)
			{
				return null;
			}
			Object blank = (Object)Activator.CreateInstance(aType);
			blank.name = aPath;
			return blank;
		}

		public static Object Load(string aPath)
		{
			return Load(aPath, typeof(Object));
		}

		public static T Load<T>(string aPath) where T : Object
		{
			return (T)Load(aPath, typeof(T));
		}
	}
}
