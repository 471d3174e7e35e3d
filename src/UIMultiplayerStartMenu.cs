/*
 * Runs the pre-race multiplayer lobby panel. Show scales the panel in, stores the caller's
 * buy-nitro, ready and quit callbacks, and starts two draining countdown bars plus a repeating
 * caller tick. When the ready countdown ends, the ready button hides and the ready callback fires
 * as if pressed. When the quit countdown ends, quitting switches from the penalty state to the
 * free state, and that flag is what the quit callback receives. SetStartingRaceState runs a start
 * timer: its integer sub-ticks update the starting label, and its final tick fires the start-race
 * callback, clears every handler and hides the panel.
 */
using System;
using UnityEngine;

public class UIMultiplayerStartMenu : MonoBehaviour
{
	private static class Conf
	{
		/// <summary>
		/// Never assigned, so it stays 0 and the show and hide transitions start without delay.
		/// </summary>
		public static float MenuDelayTime;

		public static float MenuTranstitionTime = 0.18f;

		/// <summary>
		/// Seconds the ready bar takes to drain before the player is made ready automatically.
		/// </summary>
		public static float ReadyTimeOut = 6f;

		/// <summary>
		/// Seconds the quit bar takes to drain before quitting stops carrying a penalty.
		/// </summary>
		public static float QuitTimeOut = 16f;
	}

	public UIWidget MainWidget;

	public UISprite ReadyTimeOutSprite;

	public UISprite QuitTimeOutSprite;

	public UIWidget FreeToQuitWidget;

	public UIWidget PenaltyQuitWidget;

	public UIWidget ReadyButton;

	public UIWidget BuyNitroButton;

	public UILabel PlayerReadyLabel;

	public UILabel OpponentReadyLabel;

	public UISprite PlayerNitroSprite;

	public UISprite OpponentNitroSprite;

	public UILabel PlayerLabel;

	public UILabel OpponentLabel;

	public UITexture PlayerAvatar;

	public UITexture OpponentAvatar;

	public UILabel PlayerPerformanceRating;

	public UILabel OpponentPerformanceRating;

	public UILabel PlayerMultiplayerRaceWins;

	public UILabel OpponentMultiplayerRaceWins;

	public UILabel PlayerDriverScore;

	public UILabel OpponentDriverScore;

	public UISprite PlayerVehicleSprite;

	public UISprite OpponentVehicleSprite;

	public UILabel StartingLabel;

	private ScaleAnimatedEnable mMainWidgetAE;

	private Action mOnBuyNitro;

	private Action mOnReady;

	private Action<bool> mOnQuit;

	private Action mOnStartRace;

	private CoroutineThread mReadyTimeOutAnimation;

	private CoroutineThread mQuitTimeOutAnimation;

	private CoroutineThread mTickWhileOpen;

	private DelayedInvoke mReadyTimeOutDelayedInvoke;

	private DelayedInvoke mQuitTimeOutDelayedInvoke;

	private DRAVATROTimer mStartTimer;

	private IMenuSoundInterface mSound;

	/// <summary>
	/// Once true, later Show calls are ignored; only Start sets it back to false.
	/// </summary>
	private bool mShowed;

	/// <summary>
	/// True once quitting is free; passed as the argument of the quit callback.
	/// </summary>
	private bool mQuitTimeOut;

	public void SetSoundInterface(IMenuSoundInterface aSound)
	{
		mSound = aSound;
	}

	/// <summary>
	/// A bright cyan tint marks nitro as on and grey marks it as off; the buy button appears only
	/// when nitro is off and there is enough gold.
	/// </summary>
	public void SetPlayerNitro(bool enabled, bool enoughGold)
	{
		if (enabled)
		{
			PlayerNitroSprite.color = new Color32(0, byte.MaxValue, byte.MaxValue, byte.MaxValue);
		}
		else
		{
			PlayerNitroSprite.color = new Color32(84, 84, 84, byte.MaxValue);
		}
		BuyNitroButton.gameObject.SetActive(!enabled && enoughGold);
	}

	public void SetOpponentNitro(bool enabled)
	{
		if (enabled)
		{
			OpponentNitroSprite.color = new Color32(0, byte.MaxValue, byte.MaxValue, byte.MaxValue);
		}
		else
		{
			OpponentNitroSprite.color = new Color32(84, 84, 84, byte.MaxValue);
		}
	}

	public void SetPlayerState(bool ready)
	{
		if (ready)
		{
			PlayerReadyLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Ready();
		}
		else
		{
			PlayerReadyLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Waiting();
		}
	}

	public void SetOpponentState(bool ready)
	{
		if (ready)
		{
			OpponentReadyLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Ready();
		}
		else
		{
			OpponentReadyLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Waiting();
		}
	}

	/// <summary>
	/// Passing false changes nothing, so the start timer can't be stopped through this method.
	/// </summary>
	public void SetStartingRaceState(bool enabled, Action onStartRace)
	{
		if (enabled)
		{
			StartingLabel.gameObject.SetActive(true);
			mOnStartRace = onStartRace;
			// Shows the timer's interval, truncated to an int, until the first integer sub-tick
			// replaces it.
			SetStartinLabelValue((int)mStartTimer.Interval);
			if (!mStartTimer.IsRunning)
			{
				// Handlers are attached only when the timer is neither running nor paused, so
				// resuming a paused timer does not subscribe them a second time.
				if (!mStartTimer.IsPaused)
				{
					mStartTimer.OnTick += OnStartRaceTimerTick;
					mStartTimer.OnIntegerSubTick += OnStartRaceTimerIntegerSubTick;
				}
				mStartTimer.Start(this);
			}
		}
	}

	public void Show(Action onBuyNitro, Action onReady, Action<bool> onQuit, Action tick)
	{
		if (!mShowed)
		{
			mShowed = true;
			SetFreeQuitState(false);
			mOnBuyNitro = onBuyNitro;
			mOnReady = onReady;
			mOnQuit = onQuit;
			StartingLabel.gameObject.SetActive(false);
			mMainWidgetAE.Show(Conf.MenuTranstitionTime, Conf.MenuDelayTime);
			ReadyTimeOutSprite.fillAmount = 1f;
			if (mReadyTimeOutAnimation == null)
			{
				mReadyTimeOutAnimation = new CoroutineThread();
			}
			// Both countdowns begin 0.33 s after Show, which gives the menu's scale-in time to
			// finish first; a ready or a hide before then cancels the ready countdown's start.
			mReadyTimeOutDelayedInvoke = new DelayedInvoke(this, 0.33f, delegate
			{
				// Each frame's drain is deltaTime / 6, clamped to between 0.01/6 and 0.032/6. At
				// 60 fps that gives 0.0167 / 6 ≈ 0.0028 per frame, so the bar empties in about 6
				// s. A 0.1 s frame is capped at about 0.0053, so the bar lags behind rather than
				// jumping.
				float maxDelta = 0.032f / Conf.ReadyTimeOut;
				float minDelta = 0.01f / Conf.ReadyTimeOut;
				// The drain is allowed ReadyTimeOut + 2.3 s so that clamped slow frames still have
				// time; the timeout below forces the fill to 0 at exactly ReadyTimeOut anyway.
				mReadyTimeOutAnimation.Tick(this, Conf.ReadyTimeOut + 2.3f, delegate
				{
					float fillStep = Mathf.Clamp(Time.unscaledDeltaTime / Conf.ReadyTimeOut, minDelta, maxDelta);
					ReadyTimeOutSprite.fillAmount -= fillStep;
				});
				// Overwrites the field that held the 0.33 s starter, so that Hide or a ready click
				// now cancels this timeout itself.
				mReadyTimeOutDelayedInvoke = new DelayedInvoke(this, Conf.ReadyTimeOut, delegate
				{
					ReadyTimeOutSprite.fillAmount = 0f;
					ReadyButton.gameObject.SetActive(false);
					if (mOnReady != null)
					{
						mOnReady();
					}
				});
			});
			QuitTimeOutSprite.fillAmount = 1f;
			if (mQuitTimeOutAnimation == null)
			{
				mQuitTimeOutAnimation = new CoroutineThread();
			}
			new DelayedInvoke(this, 0.33f, delegate
			{
				// Same clamped drain as the ready bar, over 16 s: at 60 fps each step is 0.0167 /
				// 16 ≈ 0.001, kept between 0.000625 and 0.002.
				float maxDelta = 0.032f / Conf.QuitTimeOut;
				float minDelta = 0.01f / Conf.QuitTimeOut;
				mQuitTimeOutAnimation.Tick(this, Conf.QuitTimeOut + 2.3f, delegate
				{
					float fillStep = Mathf.Clamp(Time.unscaledDeltaTime / Conf.QuitTimeOut, minDelta, maxDelta);
					QuitTimeOutSprite.fillAmount -= fillStep;
				});
				mQuitTimeOutDelayedInvoke = new DelayedInvoke(this, Conf.QuitTimeOut, delegate
				{
					QuitTimeOutSprite.fillAmount = 0f;
					// This also cancels and nulls this invoke and the quit drain animation.
					SetFreeQuitState(true);
				});
			});
			if (mTickWhileOpen == null)
			{
				mTickWhileOpen = new CoroutineThread();
			}
			// Calls the caller's tick repeatedly for as long as the quit drain may run, and stops
			// early when Hide cancels it.
			mTickWhileOpen.Tick(this, Conf.QuitTimeOut + 2.3f, delegate
			{
				if (tick != null)
				{
					tick();
				}
			});
		}
	}

	/// <summary>
	/// Clearing the callbacks first makes any timeout or button click that arrives during the hide
	/// animation do nothing.
	/// </summary>
	public void Hide(float duration, float delay)
	{
		mOnBuyNitro = null;
		mOnReady = null;
		mOnQuit = null;
		mOnStartRace = null;
		if (mQuitTimeOutDelayedInvoke != null)
		{
			mQuitTimeOutDelayedInvoke.Cancel();
		}
		mQuitTimeOutDelayedInvoke = null;
		if (mReadyTimeOutDelayedInvoke != null)
		{
			mReadyTimeOutDelayedInvoke.Cancel();
		}
		mReadyTimeOutDelayedInvoke = null;
		if (mTickWhileOpen != null)
		{
			mTickWhileOpen.Cancel();
		}
		mTickWhileOpen = null;
		mMainWidgetAE.Hide(duration, delay);
	}

	public void Hide()
	{
		Hide(Conf.MenuTranstitionTime, Conf.MenuDelayTime);
	}

	private void Start()
	{
		mOnBuyNitro = null;
		mOnReady = null;
		mOnQuit = null;
		// Creates the animator and the start timer that Show, Hide and SetStartingRaceState
		// dereference, so Start must run before any of them.
		mMainWidgetAE = new ScaleAnimatedEnable(MainWidget, new Vector3(1f, 0f, 1f));
		mShowed = false;
		mQuitTimeOut = false;
		mStartTimer = new DRAVATROTimer(4f, "StartMultiplayerRaceTimer", 1.1f, true);
	}

	public void OnBuyNitroButtonClicked()
	{
		PlayButtonSound();
		if (mOnBuyNitro != null)
		{
			mOnBuyNitro();
		}
	}

	public void OnReadyButtonClicked()
	{
		// The pending timeout is cancelled before mOnReady runs, so the callback cannot also fire
		// a second time from the timeout.
		if (mReadyTimeOutDelayedInvoke != null)
		{
			mReadyTimeOutDelayedInvoke.Cancel();
		}
		mReadyTimeOutDelayedInvoke = null;
		PlayButtonSound();
		if (mOnReady != null)
		{
			mOnReady();
		}
		ReadyButton.gameObject.SetActive(false);
		SetPlayerState(true);
	}

	public void OnQuitButtonClicked()
	{
		PlayButtonSound();
		if (mOnQuit != null)
		{
			// The caller gets true when quitting is free and false while the penalty still
			// applies.
			mOnQuit(mQuitTimeOut);
		}
	}

	/// <summary>
	/// Show passes false, which only sets the flag and widgets. Passing true also cancels and nulls
	/// the pending quit timeout and drain, which Show then rebuilds because they are null.
	/// </summary>
	public void SetFreeQuitState(bool freeQuit)
	{
		if (freeQuit)
		{
			if (mQuitTimeOutDelayedInvoke != null)
			{
				mQuitTimeOutDelayedInvoke.Cancel();
				mQuitTimeOutDelayedInvoke = null;
			}
			if (mQuitTimeOutAnimation != null)
			{
				mQuitTimeOutAnimation.Cancel();
				mQuitTimeOutAnimation = null;
			}
		}
		mQuitTimeOut = freeQuit;
		PenaltyQuitWidget.gameObject.SetActive(!freeQuit);
		FreeToQuitWidget.gameObject.SetActive(freeQuit);
	}

	private void SetStartinLabelValue(int val)
	{
		StartingLabel.text = val.ToString();
	}

	private void OnStartRaceTimerTick()
	{
		// The start-race callback runs before ClearAllEvents, which would otherwise null it;
		// unsubscribing the handlers lets a later SetStartingRaceState attach them exactly once.
		if (mOnStartRace != null)
		{
			mOnStartRace();
		}
		ClearAllEvents();
		Hide();
	}

	private void OnStartRaceTimerIntegerSubTick(int val)
	{
		SetStartinLabelValue(val);
	}

	private void ClearAllEvents()
	{
		ClearTimerEvents();
		mOnBuyNitro = null;
		mOnReady = null;
		mOnQuit = null;
		mOnStartRace = null;
	}

	private void ClearTimerEvents()
	{
		mStartTimer.OnTick -= OnStartRaceTimerTick;
		mStartTimer.OnIntegerSubTick -= OnStartRaceTimerIntegerSubTick;
	}

	private void PlayButtonSound()
	{
		if (mSound != null)
		{
			mSound.PlayButtonSound();
		}
	}
}
