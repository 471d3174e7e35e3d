// Part of the stand-in for the NGUI widget library: the root of the interface, whose height in pixels fits a reference size to the screen.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 1280;
	public int manualHeight = 720;

	/// <summary>
	/// The reference height, made taller when the screen is narrower than the reference size so
	/// that its whole width still fits.
	/// </summary>
	public int activeHeight
	{
		get
		{
			float screenAspect = Screen.width / (float)Screen.height;
			float manualAspect = manualWidth / (float)manualHeight;

			if (screenAspect < manualAspect)
			{
				return Mathf.RoundToInt(manualWidth / screenAspect);
			}

			return manualHeight;
		}
	}
}
