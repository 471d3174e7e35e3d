/*
 * Lazily gives one MonoBehaviour of type T, cached separately for each T. It first adopts any T
 * already in the scene, otherwise it creates a new GameObject named after the type. Unity's ==
 * null also catches destroyed objects, so after destruction Instance finds or builds again.
 */
using System;
using UnityEngine;

public abstract class DRAVATROSingleManager<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	public static T Instance
	{
		get
		{
			if (DRAVATROSingleManager<T>._instance == null)
			{
				DRAVATROSingleManager<T>._instance = (UnityEngine.Object.FindObjectOfType(typeof(T)) as T);
				if (DRAVATROSingleManager<T>._instance == null)
				{
					DRAVATROSingleManager<T>._instance = new GameObject().AddComponent<T>();
					DRAVATROSingleManager<T>._instance.gameObject.name = DRAVATROSingleManager<T>._instance.GetType().Name;
				}
			}
			return DRAVATROSingleManager<T>._instance;
		}
	}
	public static bool IsDestroyed
	{
		get
		{
			return DRAVATROSingleManager<T>._instance == null;
		}
	}
	protected DRAVATROSingleManager()
	{
	}
}
