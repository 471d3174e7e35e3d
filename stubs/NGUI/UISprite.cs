// Part of the stand-in for the NGUI widget library: a widget that shows a sprite of an atlas, possibly partly filled; draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
	private string mSpriteName;
	private float mFillAmount = 1f;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
