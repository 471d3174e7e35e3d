/*
 * Like the other scene singletons, Instance caches one T for each T and first looks for an
 * existing T in the scene. If there is none, it obtains the object by T's type name through
 * DRAVATROUtils.LoadItem.
 */
using System;
using UnityEngine;

public abstract class DRAVATROSinglePrefab<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	public static T Instance
	{
		get
		{
			if (DRAVATROSinglePrefab<T>._instance == null)
			{
				DRAVATROSinglePrefab<T>._instance = (UnityEngine.Object.FindObjectOfType(typeof(T)) as T);
				if (DRAVATROSinglePrefab<T>._instance == null)
				{
					GameObject prefabObject = DRAVATROSingletone<DRAVATROUtils>.Instance.LoadItem(typeof(T).Name, Vector3.zero, Vector3.zero);
					// GetComponent returns null if the loaded object lacks T, and the rename on
					// the next line then throws.
					DRAVATROSinglePrefab<T>._instance = prefabObject.GetComponent<T>();
					DRAVATROSinglePrefab<T>._instance.gameObject.name = DRAVATROSinglePrefab<T>._instance.GetType().Name;
				}
			}
			return DRAVATROSinglePrefab<T>._instance;
		}
	}
	public static bool IsDestroyed
	{
		get
		{
			return DRAVATROSinglePrefab<T>._instance == null;
		}
	}
	protected DRAVATROSinglePrefab()
	{
	}
}
