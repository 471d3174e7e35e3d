using System;
using UnityEngine;


public class UIBuyNitro : MonoBehaviour
{
   
	#region Configs
	private static class Config
	{
		// Buy Nitro Menu Animation Configs
		public static float MenuTranstitionTime = 0.18f;
		public static float MenuDelayTime;
	}
	#endregion
	
	public UIWidget BuyNitroWidget;
	public UISprite TimeOutAnimationSprite;

	private PositionAnimatedEnable mBuyNitroWidgetAE;

	private Action mOnAccept;
	private Action mOnTimeOut;

	private DelayedInvoke mTimeOutDelayedInvoke;
	private CoroutineThread mTimeOutAnimation;

	private IMenuSoundInterface mSound;
	private bool mShowed = false;

    #region private function

    private void PlayButtonSound()
    {
        if (mSound != null)
        {
            mSound.PlayButtonSound();
        }
    }

    #endregion

    public void SetSoundInterface(IMenuSoundInterface aSound)
    {
        mSound = aSound;
    }

	#region MonoBehavior function
    void Start()
    {
		mOnAccept = null;
		mOnTimeOut = null;
		
		mTimeOutDelayedInvoke = null;
		
		// The hidden position is offset upward by the distance to the top edge plus half the
		// widget height plus 100, which places the panel fully above the screen.
		mBuyNitroWidgetAE = new PositionAnimatedEnable(BuyNitroWidget,
													new Vector3(
														0,
														UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(BuyNitroWidget.transform.position).y)+BuyNitroWidget.height/2+100,
														0
														));
		
		mShowed = false;
    }
	#endregion


    #region Public functions
    /// <summary>
    /// Call this function to show the dialog.
    /// </summary>
    /// <param name="timeOut">Time out.</param>
    public void ShowBuyNitroMenu(float timeOut, Action onAccept, Action onTimeOut)
    {
		// Ignored while shown; hiding clears mShowed.
		if(mShowed)
		return;
		
		mShowed = true;
		
        // Reset timeOut to include the menu transition
        // This is more user friendly not to shortent the time, by considering
        // the menu transition time, so that the user can read the description
        // and title perfectly
        timeOut += Config.MenuTranstitionTime + Config.MenuDelayTime - 0.33f;

        mOnAccept = onAccept;
        mOnTimeOut = onTimeOut;

        mBuyNitroWidgetAE.Show(
            Config.MenuTranstitionTime,
            Config.MenuDelayTime,
            null, // When animation is complete
            null, // When animation is ready to show
            1,    // Animate once
            true  // Force Globel Position
        );
		
		TimeOutAnimationSprite.fillAmount = 1.0f;
		if(mTimeOutAnimation == null)
		{
			mTimeOutAnimation = new CoroutineThread();
		}
		
		// The countdown starts 0.33 seconds late, and that amount was taken off timeOut above; a
		// hide before then cancels the start.
		mTimeOutDelayedInvoke = new DelayedInvoke( this, 0.33f, () =>
		{
			
			
			// Each frame removes between 0.01 and 0.032 of timeOut, measured as a fraction of the
			// bar, and uses unscaled time so a paused game does not stall it.
			float maxDelta = (0.032f/timeOut);
			float minDelta = (0.01f/timeOut);
			
			// The tick runs 2.3 seconds past timeOut so the bar can empty even when clamping slows
			// it down.
			mTimeOutAnimation.Tick(this, timeOut+2.3f, () =>
			{
				float delta = Mathf.Clamp(Time.unscaledDeltaTime/timeOut, minDelta, maxDelta);
				TimeOutAnimationSprite.fillAmount -= delta;
			}
			, null
			);
			
			mTimeOutDelayedInvoke = new DelayedInvoke(this,
				timeOut,
				() => { if(mOnTimeOut != null) { mOnTimeOut(); } HideBuyNitroMenu(); }
				);
		});
        
    }

    /// <summary>
    /// Call this to hide buy nitro menu.
    /// </summary>
	public void HideBuyNitroMenu(Action onComplete = null)
	{
		HideBuyNitroMenu( Config.MenuTranstitionTime, Config.MenuDelayTime, onComplete );
	}

    /// <summary>
    /// Call this to hide buy nitro menu.
    /// </summary>
	/// <param name="duration"></param>
	/// <param name="delay">The value is absolute, not relative</param>
    public void HideBuyNitroMenu(float duration, float delay, Action onComplete = null)
    {
		// Callbacks are cleared first, so a late accept or timeout after hiding does nothing.
		mOnAccept = null;
		mOnTimeOut = null;
		mShowed = false;
		
		if(mTimeOutAnimation != null)
		{
			mTimeOutAnimation.Cancel();
		}
		
		if(mTimeOutDelayedInvoke != null)
		{
			mTimeOutDelayedInvoke.Cancel();
		}
		mTimeOutDelayedInvoke = null;
		
		mBuyNitroWidgetAE.Hide(duration,
		                    delay,
		                    onComplete,
		                    null,
		                    -1,
		                    true
		                    );
	}


    #endregion
	
	
	
    #region UIEvent Listener
	public void OnAcceptButtonClicked()
	{
		PlayButtonSound();

		if(mOnAccept != null)
		{
			mOnAccept();
		}

		// The 0.2 second delay lets the button press feedback finish before the panel slides away.
		new DelayedInvoke(this, 0.2f, () =>
			{
		      HideBuyNitroMenu();
			}
		    );
		
	}
    #endregion
	
	#region APIs
	public bool IsActive()
	{
		return BuyNitroWidget.isActiveAndEnabled;
	}
	#endregion
};
