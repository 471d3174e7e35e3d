/*
 * Shows floating "+text" overtake popups, cycling through a fixed set of label slots so that
 * popups in quick succession can overlap. Each popup fades in, then drifts upward while fading
 * out.
 */
using UnityEngine;

public class UIOvertake : MonoBehaviour
{
	public UIWidget[] Containers;

	public UILabel[] OvertakeLabels;

	private FadeAnimatedEnable[] mOvertakeLabelsAE;

	private int mNextIndex;

	private void Start()
	{
		mOvertakeLabelsAE = new FadeAnimatedEnable[OvertakeLabels.Length];
		for (int i = 0; i < OvertakeLabels.Length; i++)
		{
			OvertakeLabels[i].gameObject.SetActive(false);
			mOvertakeLabelsAE[i] = new FadeAnimatedEnable(OvertakeLabels[i]);
		}
		mNextIndex = 0;
	}

	public void Overtake(int aPosition, string aText)
	{
		// The sign of aPosition picks the container offset: positive goes 250 to the right,
		// negative 250 to the left, and zero stays centred.
		if (aPosition > 0)
		{
			Containers[mNextIndex].transform.localPosition = new Vector3(250f, 0f, 0f);
		}
		else if (aPosition < 0)
		{
			Containers[mNextIndex].transform.localPosition = new Vector3(-250f, 0f, 0f);
		}
		else
		{
			Containers[mNextIndex].transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		OvertakeLabels[mNextIndex].text = "+" + aText;
		// A slot still animating from an earlier overtake is cancelled first, so its leftover fade
		// does not clash with the restart.
		if (mOvertakeLabelsAE[mNextIndex].IsRunning)
		{
			mOvertakeLabelsAE[mNextIndex].Cancel(true);
			_overtakeAnim(mNextIndex);
		}
		else
		{
			_overtakeAnim(mNextIndex);
		}
		// With 3 labels the slots go 0, 1, 2, 0, so the fourth popup reuses the first slot.
		mNextIndex++;
		if (mNextIndex >= OvertakeLabels.Length)
		{
			mNextIndex = 0;
		}
	}

	private void _overtakeAnim(int index)
	{
		// Resetting to the origin makes a reused label start from the bottom again rather than
		// from where its last drift stopped.
		OvertakeLabels[index].gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		mOvertakeLabelsAE[index].Show(0.1f, 0f, delegate
		{
			new TweenedPositionTransition(OvertakeLabels[index], new Vector3(0f, 300f, 0f), 1f, 0f);
			mOvertakeLabelsAE[index].Hide(1f, 0f);
		});
	}
}
