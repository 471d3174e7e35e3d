// Part of the stand-in for the NGUI widget library: a widget that shows a texture; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	private Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
