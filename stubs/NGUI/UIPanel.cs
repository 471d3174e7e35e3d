// Part of the stand-in for the NGUI widget library: a panel that holds widgets and may clip them to its width; draws nothing.
using UnityEngine;

public class UIPanel : UIRect
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

	private float mWidth = 100f;

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public GameObject cachedGameObject
	{
		get { return gameObject; }
	}

	public float width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}
}
