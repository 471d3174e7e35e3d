/*
 * Slides a UIRect in and out. Its local position at construction is the rest position, and
 * HideOffset, by default -2000 on x, marks where it sits while hidden. Show activates it at the
 * offset and tweens it home; Hide tweens it to the offset and deactivates it. Neither call cancels
 * the other's tween, so mShowing and mHiding decide which completion still acts.
 */
using UnityEngine;

public class PositionAnimatedEnable
{
	public UIRect Rect;
	public Vector3 HideOffset;
	public float Duration = -1;
	public float Delay = -1;
	
	/// <summary>
	/// Rest position. SetExtraOffset moves it, which shows only in later tweens and does not move
	/// the widget now.
	/// </summary>
	private Vector3 mStartPosition;
	private bool mShowing;
	private bool mHiding;
	
	public PositionAnimatedEnable(UIRect aRect)
	{
		Duration = -1;
		Delay = -1;
		HideOffset = new Vector3(-2000, 0, 0);
		
		Rect = aRect;
		mShowing = false;
		mHiding = false;
		
		if (Rect != null)
		{
			mStartPosition = Rect.transform.localPosition;
		}
	}
	
	public PositionAnimatedEnable(UIRect aRect, float aDuration, float aDelay) : this(aRect)
	{
		Duration = aDuration;
		Delay = aDelay;
	}
	
	public PositionAnimatedEnable(UIRect aRect, float aDuration, float aDelay, Vector3 aHideOffset) : this(aRect, aDuration, aDelay)
	{
		HideOffset = aHideOffset;
	}

	public PositionAnimatedEnable(UIRect aRect, Vector3 aHideOffset) : this(aRect)
	{
		HideOffset = aHideOffset;
	}
	
	public void Show(System.Action onComplete = null)
	{
		// -1 means unset: the first call fixes 0.1 seconds and no delay for later calls.
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Show(Duration, Delay, onComplete);
	}
	
	public void Show(float aDuration, float aDelay, System.Action onComplete = null, System.Action onStart = null, int type = 0, bool isLocal = true)
	{
		if (Rect == null)
		{
			return;
		}
		
		// Only an inactive or hiding widget is animated in; if it is already active the callback
		// runs at once.
		if (!Rect.gameObject.activeInHierarchy || mHiding)
		{
			// A second Show during a slide-in is ignored, and its callback is dropped.
			if (mShowing)
			{
				return;
			}
			
			if (mHiding)
			{
				DRAVATROSingletone<DRAVATROUtils>.Instance.Log("show when hiding");
			}
			
			mShowing = true;
			mHiding = false;
			Rect.gameObject.SetActive(true);
			// Starts from the hidden spot even when a hide was midway, so the slide-in jumps there
			// first.
			Rect.transform.localPosition = mStartPosition + HideOffset;
			new TweenedPositionTransition(Rect, mStartPosition, aDuration, aDelay, () => 
				{
					mShowing = false;
					if (onComplete != null) {onComplete();}
				}, onStart, type, isLocal);
		}
		else
		{
			if (onComplete != null) {onComplete();}
		}
	}
	
	public void Hide(System.Action onComplete = null)
	{
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Hide(Duration, Delay, onComplete);
	}

	public void SetExtraOffset(Vector3 offset){
		mStartPosition = mStartPosition + offset;
	}

	public void Hide(float aDuration, float aDelay, System.Action onComplete = null, System.Action onStart = null, int type = 0, bool isLocal = true)
	{
		if (Rect == null)
		{
			return;
		}
		
		// A Hide on an inactive widget only runs the callback; during a slide-in it takes over.
		if (Rect.gameObject.activeInHierarchy)
		{
			if (mHiding)
			{
				return;
			}

			mHiding = true;
			mShowing = false;
			new TweenedPositionTransition(Rect, mStartPosition + HideOffset, aDuration, aDelay, () => 
				{
					// A Show since has taken the widget over.
					if (!mHiding) {return;}
					mHiding = false;
					Rect.gameObject.SetActive(false);
					if (onComplete != null) {onComplete();}
				}, onStart, type,  isLocal);
		}
		else
		{
			if (onComplete != null) {onComplete();}
		}
	}
}
