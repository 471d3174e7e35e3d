// Part of the stand-in for the NGUI widget library: a slider holding a value from 0 to 1 shown by its foreground widget.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public UIWidget foregroundWidget;

	private float mValue;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
