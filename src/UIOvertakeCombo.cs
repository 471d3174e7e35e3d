/*
 * Slides an overtake-combo counter in for combos above 1 and out otherwise, and Update keeps its
 * sprite fill at the combo timer's Value / Interval ratio. The first timer given is kept, and its
 * tick hides the widget.
 */
using UnityEngine;

public class UIOvertakeCombo : MonoBehaviour
{
	public UIWidget ComboWidget;

	public UIWidget AnimationRoot;

	public UILabel ComboLabel;

	public UISprite ComboSprite;

	public DRAVATROTimer mTimer;

	private bool mActive;

	private PositionAnimatedEnable mComboWidgetAE;

	private float mAnimationTime = 0.2f;

	private void Start()
	{
		// The hidden offset pushes the widget just past the root's right edge. For example, with a
		// root width of 400, the widget at x = 150 and a widget width of 100, the offset is 200 −
		// 150 + 50 + 20 = 120.
		mComboWidgetAE = new PositionAnimatedEnable(ComboWidget, new Vector3(AnimationRoot.width / 2 - Mathf.Abs(AnimationRoot.transform.InverseTransformPoint(ComboWidget.transform.position).x) + ComboWidget.width / 2 + 20f, 0f, 0f));
		mComboWidgetAE.Hide(0f, 0f);
	}

	private void Update()
	{
		if (mActive && mTimer != null)
		{
			ComboSprite.fillAmount = mTimer.Value / mTimer.Interval;
		}
	}

	public void SetCombo(int aCombo, DRAVATROTimer aTimer)
	{
		// Only the first timer is stored and subscribed, so later timers passed in are ignored.
		if (mTimer == null)
		{
			mTimer = aTimer;
			mTimer.OnTick += Hide;
		}
		if (aCombo > 1)
		{
			ComboLabel.text = aCombo.ToString();
			Show();
			return;
		}
		mActive = false;
		// For combos of 1 or less, the label changes only after the slide-out finishes, so the new
		// value is never seen while the widget is leaving.
		mComboWidgetAE.Hide(mAnimationTime * 0.5f, 0f, delegate
		{
			ComboLabel.text = aCombo.ToString();
		});
	}

	public void Hide()
	{
		mActive = false;
		mComboWidgetAE.Hide(mAnimationTime * 0.5f, 0f);
	}

	private void Show()
	{
		mActive = true;
		mComboWidgetAE.Show(mAnimationTime, 0f);
	}
}
