// Part of the stand-in for the NGUI widget library: the base of tweens, which move a value between from and to over their duration.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	// 0 is at from, 1 at to.
	private float mFactor;
	// 1 plays toward to, -1 back toward from.
	private float mDirection = 1f;
	// Set once the delay of the current run has begun; a run ends at either end.
	private bool mStarted;
	private float mDelayLeft;

	public void PlayForward()
	{
		Play(1f);
	}

	public void PlayReverse()
	{
		Play(-1f);
	}

	private void Play(float aDirection)
	{
		mDirection = aDirection;
		enabled = true;
	}

	/// <summary>
	/// Puts the tween at the start of the direction it plays in, its delay to be waited again.
	/// </summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection > 0f ? 0f : 1f;
		OnUpdate(mFactor);
	}

	public void AddOnFinished(EventDelegate aDelegate)
	{
		EventDelegate.Add(onFinished, aDelegate);
	}

	protected void Update()
	{
		float delta = Time.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}

		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f)
			{
				return;
			}
			// The part of the frame past the delay already moves the tween.
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		if (duration > 0f)
		{
			mFactor = Mathf.Clamp01(mFactor + mDirection * delta / duration);
		}
		else
		{
			mFactor = mDirection > 0f ? 1f : 0f;
		}

		OnUpdate(mFactor);

		if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f))
		{
			mStarted = false;
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float aFactor);
}
