// Part of the stand-in for the NGUI widget library: a tween of the colour of the widget beside it.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	private UIWidget mWidget;

	protected override void OnUpdate(float aFactor)
	{
		if (mWidget == null)
		{
			mWidget = GetComponent<UIWidget>();
		}

		if (mWidget != null)
		{
			mWidget.color = Color.Lerp(from, to, aFactor);
		}
	}
}
