using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the items of a scrolled list that react to a tap, and hears which one was tapped. The
/// items lie side by side, so the list is as long as their widgets are wide together.
/// </summary>
public class UIScrollClickItemManager : MonoBehaviour, IItemSelectInterface
{
	private List<UIScrolClickItem> mItems = new List<UIScrolClickItem>();

	public event Action<string> OnItemSelected;

	public void Add(UIScrolClickItem aItem)
	{
		mItems.Add(aItem);
	}

	public float GetTotalItemLength()
	{
		float lLength = 0f;
		foreach (UIScrolClickItem lItem in mItems)
		{
			UIWidget lWidget = lItem.GetComponent<UIWidget>();
			if (lWidget != null)
			{
				lLength += lWidget.width;
			}
		}
		return lLength;
	}

	public void ItemClicked(UIScrolClickItem aItem)
	{
		if (OnItemSelected != null)
		{
			OnItemSelected(aItem.ItemName);
		}
	}

	/// <summary>
	/// Scrolls the list to the item of that name, springing there or, without animation, at once.
	/// </summary>
	public void SelectItem(string aName, bool aWithAnimation)
	{
		UIScrolClickItem lItem = mItems.Find(aItem => aItem.ItemName == aName);
		if (lItem == null)
		{
			return;
		}
		lItem.Shift();
		if (!aWithAnimation)
		{
			SpringPanel lSpring = NGUITools.FindInParents<SpringPanel>(lItem.gameObject);
			if (lSpring != null && lSpring.enabled)
			{
				lSpring.transform.localPosition = lSpring.target;
				lSpring.enabled = false;
			}
		}
	}
}
