using UnityEngine;

/// <summary>
/// Hosts delayed calls of the store that must outlive a scene load, so it keeps itself across
/// loads; DRAVATROSingleManager's Instance then finds this one.
/// </summary>
public class DRAVATROStringKeys : DRAVATROSingleManager<DRAVATROStringKeys>
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
