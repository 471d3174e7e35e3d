// Part of the stand-in for the Unity engine: loads the prefabs that the host registered by name.
namespace UnityEngine
{
	public static class Resources
	{
		// The registered prefab, a GameObject outside any scene to hand to Instantiate; null where none is registered.
		public static Object Load(string aPath)
		{
			return Engine.LoadPrefab(aPath);
		}
	}
}
