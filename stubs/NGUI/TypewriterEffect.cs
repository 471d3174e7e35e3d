// Part of the stand-in for the NGUI widget library: types out the text of the label beside it, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private UILabel mLabel;
	private string mFullText;
	private float mProgress;
	// Set on enable: the label's text is read at the next frame, so text set right after enabling
	// is the one typed.
	private bool mReset = true;
	private bool mActive;

	void OnEnable()
	{
		mReset = true;
	}

	void Update()
	{
		if (mReset)
		{
			mReset = false;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel != null ? mLabel.text : string.Empty;
			mProgress = 0f;
			mActive = true;
		}

		if (!mActive)
		{
			return;
		}

		mProgress += Time.deltaTime * charsPerSecond;
		int shown = Mathf.Min(Mathf.FloorToInt(mProgress), mFullText.Length);

		if (mLabel != null)
		{
			mLabel.text = mFullText.Substring(0, shown);
		}

		if (shown == mFullText.Length)
		{
			mActive = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
