// Part of the stand-in for the NGUI widget library: helpers to message the whole interface and to find a component up the hierarchy.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Sends the message to every active object, starting from each root.
	/// </summary>
	public static void Broadcast(string aFuncName)
	{
		foreach (Transform t in Object.FindObjectsOfType<Transform>())
		{
			if (t.parent == null)
			{
				t.gameObject.BroadcastMessage(aFuncName, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// The component of the object itself or else of its nearest parent that has one.
	/// </summary>
	public static T FindInParents<T>(GameObject aGameObject) where T : Component
	{
		if (aGameObject == null)
		{
			return null;
		}

		for (Transform t = aGameObject.transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null)
			{
				return found;
			}
		}

		return null;
	}
}
