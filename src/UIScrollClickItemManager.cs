using UnityEngine;

/// <summary>
/// Keeps the items of a scrolled list that react to a tap, and hears which one was tapped.
/// </summary>
public class UIScrollClickItemManager : MonoBehaviour
{
	public void Add(UIScrolClickItem aItem)
	{
	}

	public float GetTotalItemLength()
	{
		return 0f;
	}

	public void ItemClicked(UIScrolClickItem aItem)
	{
	}
}
