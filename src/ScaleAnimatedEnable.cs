/*
 * Scales a UIRect up from HideScale, by default zero, to unit scale on Show, and back to HideScale
 * on Hide, activating it before and deactivating it after. Show acts only on an inactive widget
 * and Hide only on an active one. Otherwise nothing runs, onComplete included.
 */
using UnityEngine;

public class ScaleAnimatedEnable
{
	public UIRect Rect;
	public Vector3 HideScale;
	public float Duration = -1;
	public float Delay = -1;
	
	private Vector3 mStartPosition;
	private bool mShowing;
	/// <summary>
	/// mShowing and mHiding are separate, so neither call clears the other's flag.
	/// </summary>
	private bool mHiding;
	
	public ScaleAnimatedEnable(UIRect aRect)
	{
		Duration = -1;
		Delay = -1;
		HideScale = Vector3.zero;
		
		Rect = aRect;
		mShowing = false;
		mHiding = false;
		
		if (Rect != null)
		{
			mStartPosition = Rect.transform.localPosition;
		}
	}
	
	public ScaleAnimatedEnable(UIRect aRect, float aDuration, float aDelay) : this(aRect)
	{
		Duration = aDuration;
		Delay = aDelay;
	}
	
	public ScaleAnimatedEnable(UIRect aRect, float aDuration, float aDelay, Vector3 aHideScale) : this(aRect, aDuration, aDelay)
	{
		HideScale = aHideScale;
	}
	
	public ScaleAnimatedEnable(UIRect aRect, Vector3 aHideScale) : this(aRect)
	{
		HideScale = aHideScale;
	}

	public bool Showing
	{
		get { return mShowing; }
	}

	public bool Hiding
	{
		get { return mHiding; }
	}

	public void Show(System.Action onComplete = null, bool ignorePreviosShowState = false)
	{
		// -1 means unset: the first call fixes 0.1 seconds and no delay.
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Show(Duration, Delay, onComplete, null, 0, true, ignorePreviosShowState);
	}
	
	public void Show(float aDuration, float aDelay, bool ignorePreviosShowState)
	{
		Show(aDuration, aDelay, null, null, 0, true, ignorePreviosShowState);
	}

	public void Show(float aDuration, float aDelay, System.Action onComplete = null, System.Action onStart = null, int type = 0, bool isLocal = true, bool ignorePreviosShowState = false)
	{
		if (Rect == null)
		{
			return;
		}
		
		if (!Rect.gameObject.activeInHierarchy)
		{
			// ignorePreviosShowState lets a new show start while the flag says one is still
			// running.
			if (mShowing && !ignorePreviosShowState)
			{
				return;
			}
			
			mShowing = true;
			Rect.gameObject.SetActive(true);
			// Set before the tween so the first visible frame is at HideScale. The show always
			// ends at scale 1, not at the scale the widget had before.
			Rect.transform.localScale = HideScale;
			new TweenedScaleToTransition(Rect.gameObject, new Vector3(1, 1, 1), aDuration, aDelay, 1, 2, 
				() => 
				{
					mShowing = false;
					if (onComplete != null) {onComplete();}
				}, onStart);
		}
	}

	public void Hide(System.Action onComplete = null, bool ignorePreviosHideState = false)
	{
		if (Duration == -1) {Duration = 0.1f;}
		if (Delay == -1) {Delay = 0;}
		Hide(Duration, Delay, onComplete, null, 0, true, ignorePreviosHideState);
	}
	
	public void Hide(float aDuration, float aDelay, bool ignorePreviosHideState)
	{
		Hide(aDuration, aDelay, null, null, 0, true, ignorePreviosHideState);
	}

	public void Hide(float aDuration, float aDelay, System.Action onComplete = null, System.Action onStart = null, int type = 0, bool isLocal = true, bool ignorePreviosHideState = false)
	{
		if (Rect == null)
		{
			return;
		}
		
		// A widget still scaling in is active, so Hide goes ahead. A Show during a hide finds the
		// widget active and does nothing.
		if (Rect.gameObject.activeInHierarchy)
		{
			if (mHiding && !ignorePreviosHideState)
			{
				return;
			}
			
			mHiding = true;
			new TweenedScaleToTransition(Rect.gameObject, HideScale, aDuration, aDelay, 1, 2, 
				() => 
				{
					mHiding = false;
					Rect.gameObject.SetActive(false);
					if (onComplete != null) {onComplete();}
				}, onStart);
		}
	}
}
