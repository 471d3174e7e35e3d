using UnityEngine;

/// <summary>
/// Keeps the stages listed in the carrier menu.
/// </summary>
public class MenuCarrierManager : MonoBehaviour
{
	public void Add(MenuCarrierItem aItem)
	{
	}
}
