using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the stages listed in the carrier menu; each item adds itself when it wakes.
/// </summary>
public class MenuCarrierManager : MonoBehaviour
{
	private List<MenuCarrierItem> mItems = new List<MenuCarrierItem>();

	public void Add(MenuCarrierItem aItem)
	{
		mItems.Add(aItem);
	}
}
