/*
 * Fades a UIRect in and out. Show activates it and tweens alpha from DisabledAlpha to the alpha it
 * had at construction. Hide tweens back and deactivates it when the tween completes. mState tracks
 * the tween in flight, and each direction cancels the other's tween before starting.
 */
using UnityEngine;

public class FadeAnimatedEnable
{
	public UIRect Rect;
	public float Duration;
	public float Delay;
	/// <summary>
	/// Left at 0 by the constructors that take no disabled alpha.
	/// </summary>
	public float DisabledAlpha;
	
	private float mStartAlpha;
	/// <summary>
	/// 0 is idle, 1 fading in, 2 fading out; only a completed tween or Cancel puts it back to 0.
	/// </summary>
	private int mState;

	private TweenedFadeTransition mShowAnimation;
	private TweenedFadeTransition mHideAnimation;

	public FadeAnimatedEnable(UIRect aRect)
	{
		Duration = -1;
		Delay = -1;
		Rect = aRect;
		mState = 0;
		
		if (Rect != null)
		{
			mStartAlpha = Rect.alpha;
		}
	}
	
	public FadeAnimatedEnable(UIRect aRect, float aDuration, float aDelay) : this(aRect)
	{
		Duration = aDuration;
		Delay = aDelay;
	}
	
	public FadeAnimatedEnable(UIRect aRect, float aDuration, float aDelay, float aDisabledAlpha) : this(aRect, aDuration, aDelay)
	{
		DisabledAlpha = aDisabledAlpha;
	}

	public FadeAnimatedEnable(UIRect aRect, float aDisabledAlpha) : this(aRect)
	{
		DisabledAlpha = aDisabledAlpha;
	}

	public bool IsRunning
	{
		get { return !(mState == 0); }
	}

	public bool IsShowing
	{
		get { return mState == 1; }
	}

	public bool IsHiding
	{
		get { return mState == 2; }
	}

	public void Cancel(bool aOnEnabledState)
	{
		if (mHideAnimation != null)
		{
			mHideAnimation.Cancel();
		}

		if (mShowAnimation != null)
		{
			mShowAnimation.Cancel();
		}
		// Requires a non-null Rect. A cancelled tween's completion does not run, so the state is
		// cleared here for the next Show or Hide.
		mState = 0;
		Rect.gameObject.SetActive(aOnEnabledState);
	}
	
	public void Show(System.Action onComplete = null)
	{
		// -1 means unset: the first call fixes 0.1 seconds and no delay, and later calls reuse
		// them.
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Show(Duration, Delay, onComplete);
	}
	
	public void Show(float aDuration, float aDelay, System.Action onComplete = null)
	{
		if (Rect == null)
		{
			return;
		}
		
		// A widget still fading out is shown again too.
		if (!Rect.gameObject.activeInHierarchy || mState == 2)
		{
			// A second Show during a fade-in is ignored, and its onComplete never runs.
			if (mState == 1)
			{
				return;
			}

			Rect.gameObject.SetActive(true);
			mState = 1;
			
			if (mHideAnimation != null)
			{
				mHideAnimation.Cancel();
			}

			mShowAnimation = new TweenedFadeTransition(Rect, DisabledAlpha, mStartAlpha, aDuration, aDelay, 
				() => 
				{
					mState = 0;
					if (onComplete != null) {onComplete();}
				});
		}
		else
		{
			// Already visible, so there is nothing to fade and the callback runs at once.
			if (onComplete != null) {onComplete();}
		}
	}
	
	public void Hide(System.Action onComplete = null)
	{
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Hide(Duration, Delay, onComplete);
	}
	
	public void Hide(float aDuration, float aDelay, System.Action onComplete = null)
	{
		if (Rect == null)
		{
			return;
		}
		
		if (Rect.gameObject.activeInHierarchy)
		{
			// A Hide during a fade-in goes ahead and cancels the show tween below.
			if (mState == 2)
			{
				return;
			}
			
			mState = 2;

			if (mShowAnimation != null)
			{
				mShowAnimation.Cancel();
			}

			mHideAnimation = new TweenedFadeTransition(Rect, mStartAlpha, DisabledAlpha, aDuration, aDelay, 
				() => 
				{
					mState = 0;
					Rect.gameObject.SetActive(false);
					if (onComplete != null) {onComplete();}
				});
		}
		else
		{
			// An inactive widget counts as hidden, so the callback runs at once.
			if (onComplete != null) {onComplete();}
		}
	}
}
