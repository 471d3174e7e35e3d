/*
 * Runs the end-of-race results screen. Start builds one slide animator per widget group, plus a
 * scale animator for the carrier bonus label, from offsets that carry each group just past a
 * screen edge, so Start must run before Show, Hide or HideWatchVideoButton. Show fills the labels
 * from Config.Game.GameOverInfo and slides the groups in on a staggered schedule. Its money group
 * hands off to CountMoney, which runs the stat counters and then a chain of bonus and doubler
 * steps before the button group appears. Hide slides every group back out. Sounds come from an
 * optional interface and are silent until SetSoundInterface is called.
 */
using UnityEngine;

public class UIGameOverManager : MonoBehaviour 
{
	public UIWidget GameOverMenu;
	public UIWidget MoneyGroup;
	public UIWidget MainButtonGroup;
	public UIWidget ScoreLevelGroup;
	public UIWidget GameOverWatchVideoButton;
	public UIWidget HomeButton;
	public UIWidget CarrierContinueButton;
	public UIWidget RestartButton;
	public UIWidget ShareButton;
	public UIButton RaceAgainButton;
	public UILabel GameOverLabel;
	public UILabel CarrierModeBonusLabel;

	public UIWidget MultiplayerWidget;
	public UILabel PlayerNameLabel;
	public UILabel PlayerWinnerLabel;
	public UITexture PlayerAvatar;
	public UISprite PlayerVehicleSprite;
	public UIWidget PlayerGlowSprite;
	public UILabel PlayerStatus;
	public UILabel OpponentNameLabel;
	public UILabel OpponentWinnerLabel;
	public UITexture OpponentAvatar;
	public UISprite OpponentVehicleSprite;
	public UIWidget OpponentGlowSprite;
	public UILabel OpponentStatus;
	
	public UILabel DistanceMeterLabel;
	public UILabel SpeedingMeterLabel;
	public UILabel CloseOvertakeLabel;
	public UILabel OppositeLineLabel;
	public UILabel OppositeLineLabelPF;
	public UILabel MissionCompletedLabel;
	public UILabel MissionCompletedLabelText;
	public UILabel DistanceMeterMoneyLabel;
	public UILabel SpeedingMeterMoneyLabel;
	public UILabel CloseOvertakeMoneyLabel;
	public UILabel OppositeLineMoneyLabel;
	public UILabel MissionCompletedMoneyLabel;
	public UILabel TotalMoneyEarnedLabel;
	public UILabel BonusLabel1;
	public UILabel BonusLabel2;
	public UILabel CashDoublerLabel;
	public UILabel ScoreLabel;
	public UILabel LevelLabel;
	
	public TypewriterEffect GameOverTypeWriterEffect;

	//--------------------------------------------------------------------
	private PositionAnimatedEnable mMainButtonGroupAE;
	private PositionAnimatedEnable mScoreLevelGroupAE;
	private PositionAnimatedEnable mMoneyGroupAE;
	private PositionAnimatedEnable mGameOverLabelAE;
	private PositionAnimatedEnable mMultiplayerAE;
	private PositionAnimatedEnable mGameOverWatchVideoAE;

	private PositionAnimatedEnable mBonusLabel1AE;
	private PositionAnimatedEnable mBonusLabel2AE;
	private PositionAnimatedEnable mCashDoublerLabelAE;
	
	private ScaleAnimatedEnable mCarrierModeBonusLabelAE;
	private IMenuSoundInterface mSound;

	//--------------------------------------------------------------------
	private void Start ()
	{
		// On this device the button group's x is fixed at -600; y and z are kept as they are.
		if (Config.Game.IsIphoneX)
		{
			MainButtonGroup.transform.localPosition = new Vector3(-600, MainButtonGroup.transform.localPosition.y, MainButtonGroup.transform.localPosition.z);
		}

		// The offset is the distance from the widget's centre to the bottom edge in root
		// coordinates, plus half its height and a 100-unit margin, negated to point down. For
		// example, with Height 768, a centre at y=-300 and a widget height of 100, it is
		// 384-300+50+100=234, giving (0,-234,0).
		mMainButtonGroupAE = new PositionAnimatedEnable(this.MainButtonGroup, new Vector3(0,-(UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(MainButtonGroup.transform.position).y) + MainButtonGroup.height/2+100), 0));
		mGameOverWatchVideoAE = new PositionAnimatedEnable(this.GameOverWatchVideoButton, new Vector3(0,-(UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(GameOverWatchVideoButton.transform.position).y) + GameOverWatchVideoButton.height/2+100), 0));
		// The same sum, kept positive, gives an upward offset for the groups that enter from the
		// top.
		mScoreLevelGroupAE = new PositionAnimatedEnable(this.ScoreLevelGroup, new Vector3(0, UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(ScoreLevelGroup.transform.position).y) + ScoreLevelGroup.height/2+100, 0));
		mGameOverLabelAE = new PositionAnimatedEnable(this.GameOverLabel, new Vector3(0, UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(GameOverLabel.transform.position).y) + GameOverLabel.height/2+100, 0));
		mMultiplayerAE = new PositionAnimatedEnable(this.MultiplayerWidget, new Vector3(0, UIRootUtils.Height/2 - Mathf.Abs(UIRootUtils.RootCoordinates(MultiplayerWidget.transform.position).y) + MultiplayerWidget.height/2+100, 0));

		// The money group uses the x axis and exits to the left, with a 20-unit margin in place of
		// 100.
		mMoneyGroupAE = new PositionAnimatedEnable(this.MoneyGroup, new Vector3(-(UIRootUtils.Width/2 - Mathf.Abs(UIRootUtils.RootCoordinates(MoneyGroup.transform.position).x) + MoneyGroup.width/2)-20, 0, 0));

		// The bonus and doubler labels use the mirrored x offset and exit to the right.
		mBonusLabel1AE = new PositionAnimatedEnable(this.BonusLabel1, new Vector3(UIRootUtils.Width/2 - Mathf.Abs(UIRootUtils.RootCoordinates(BonusLabel1.transform.position).x) + BonusLabel1.width/2+20, 0, 0));
		mBonusLabel2AE = new PositionAnimatedEnable(this.BonusLabel2, new Vector3(UIRootUtils.Width/2 - Mathf.Abs(UIRootUtils.RootCoordinates(BonusLabel2.transform.position).x) + BonusLabel2.width/2+20, 0, 0));
		mCashDoublerLabelAE = new PositionAnimatedEnable(this.CashDoublerLabel, new Vector3(UIRootUtils.Width/2 - Mathf.Abs(UIRootUtils.RootCoordinates(CashDoublerLabel.transform.position).x) + CashDoublerLabel.width/2+20, 0, 0));

		// The carrier bonus label scales rather than slides, with a target of zero on the y axis
		// only.
		mCarrierModeBonusLabelAE = new ScaleAnimatedEnable(this.CarrierModeBonusLabel, new Vector3(1, 0, 1));

		// The race-again button is re-enabled every time this component starts.
		SetRaceAgainState(true);
	}
	
	//--------------------------------------------------------------------
	private void PlayCashSound(float time)
	{
		// Each sound helper checks for null, so with no interface set the animations run without
		// sound.
		if (mSound != null)
		{
			mSound.PlayCashSound(time);	
		}
	}
	
	//--------------------------------------------------------------------
	private void PlayTypingSound(float time)
	{
		if (mSound != null)
		{
			mSound.PlayTypingSound(time);	
		}
	}
	
	//--------------------------------------------------------------------
	private void PlayAchievementSound()
	{
		if (mSound != null)
		{
			mSound.PlayAchievementSound();
		}
	}

	//--------------------------------------------------------------------
	public void SetSoundInterface(IMenuSoundInterface aSound)
	{
		mSound = aSound;
	}
	
	//--------------------------------------------------------------------
	public void ShowCarrierModeBonusMenu(string bonus, float duration, float delay)
	{
		// The achievement sound waits the same delay that is passed to the label animation, so it
		// plays when the label starts to appear.
		CarrierModeBonusLabel.text = bonus;
		mCarrierModeBonusLabelAE.Show(duration, delay, true);
		new DelayedInvoke(this, delay, PlayAchievementSound);
	}

	//--------------------------------------------------------------------
	public void SetPlayerStatus(string text)
	{
		PlayerStatus.text = text;
	}

	//--------------------------------------------------------------------
	public void SetOpponentStatus(string text)
	{
		OpponentStatus.text = text;
	}

	//--------------------------------------------------------------------
	public void SetRaceAgainState(bool enabled)
	{
		RaceAgainButton.isEnabled = enabled;
	}

	//--------------------------------------------------------------------
	public void DuplicateEarning(float duration)
	{
		// After waiting duration*2, the total is counted up from half of TotalMoneyEarned to the
		// full value over another duration*2. For example, 500 counts from 250 to 500.
		new DelayedInvoke(this, duration*2, delegate {

			PlayCashSound(duration*2);

			new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER, Config.Game.GameOverInfo.TotalMoneyEarned/2, Config.Game.GameOverInfo.TotalMoneyEarned, duration*2, delegate {});
		});
	}

	//--------------------------------------------------------------------
	public void HideWatchVideoButton(float duration)
	{
		// This uses zero delay and tween type -1, the same type Hide uses, so only the video
		// button leaves the screen.
		mGameOverWatchVideoAE.Hide(duration, 0, null, null, -1, true);
	}


	//--------------------------------------------------------------------
	public void Show (float duration, float delay, bool showWatchVideo, bool withEffect=false, System.Action onComplete=null)
	{
		// Show uses tween type 1 and Hide uses -1. With duration 0.5 and delay 0.1, the label and
		// score groups start at 0.1 s, the money group at delay*2+duration=0.7 s, and the money
		// counters run for delay*6=0.6 s.
		int tweenType = 1;

		if (withEffect)
		{
			// The label is made invisible first so it stays hidden during the delay*4 wait before
			// the effect begins.
			GameOverLabel.alpha = 0;

			new DelayedInvoke(this, delay*4, delegate {
				mGameOverLabelAE.Show (duration, delay, delegate ()	{
					// Inside the slide callback the typewriter is switched on and given the
					// game-over text, and the label fades from 0 to 1 over half the duration.
					GameOverTypeWriterEffect.enabled = true;
					GameOverLabel.text = Config.Game.GameOverInfo.GameOverType;

					new TweenedFadeTransition(GameOverLabel, 0, 1, duration/2, 0, null);
				
					PlayTypingSound(0.8f);

					// In the effect path the buttons wait for the typewriter to finish instead of
					// the money count. The branch at the end of CountMoney skips them when
					// withEffect is set. The handler of an earlier Show is dropped first.
					GameOverTypeWriterEffect.onFinished.Clear();
					GameOverTypeWriterEffect.onFinished.Add(new EventDelegate(delegate {

						mMainButtonGroupAE.Show(duration, delay*2, onComplete, null, tweenType, true);

						if (showWatchVideo)
							mGameOverWatchVideoAE.Show(duration, delay*4, null, null, tweenType, true);

					}));
				
				},null, tweenType, true);

				// The text is cleared right after the slide is started, so the label stays blank
				// until the callback fills it.
				GameOverLabel.text = string.Empty;

			});
		}
		else
		{
			mGameOverLabelAE.Show (duration, delay, null, null, tweenType, true);
			GameOverLabel.text = Config.Game.GameOverInfo.GameOverType;
		}

		// In the score group's callback, LevelLabel first shows the full DriverScore. After
		// delay*0.2 the score counts from 0, and the level counts from 0 to DriverScoreForRace
		// with a "+" argument. When that count finishes, it waits delay*4 and counts from
		// DriverScoreForRace to DriverScore. For example, 150 and 1200 show 1200, then 0 to 150,
		// then 150 to 1200.
		mScoreLevelGroupAE.Show (duration, delay, null, delegate()
		{
			LevelLabel.text = Config.Game.GameOverInfo.DriverScore.ToString("0");
			
			new DelayedInvoke(this, delay*0.2f, delegate {

				new PointsCounter(string.Empty, ScoreLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
				                  0, Config.Game.GameOverInfo.Score, duration*3, null);

				new PointsCounter(string.Empty, LevelLabel, PointsCounter.EPointsCounterFormat.INTEGER,
				                  0, Config.Game.GameOverInfo.DriverScoreForRace, duration*3, "+", delegate {

					new DelayedInvoke(this, delay*4, delegate {

						new PointsCounter(string.Empty, LevelLabel, PointsCounter.EPointsCounterFormat.INTEGER,
						                  Config.Game.GameOverInfo.DriverScoreForRace, Config.Game.GameOverInfo.DriverScore, duration*3, null);
					
					});
				
				});

			});
		}, tweenType, true);

		// The money group waits for the label and score slides (delay*2+duration). Its callback
		// starts CountMoney with countTime set to delay*6.
		mMoneyGroupAE.Show (duration, delay*2+duration, null, delegate()
		{
			CountMoney(duration, delay, delay*6, delegate {
				
				// The buttons appear here only without the effect, so they are shown exactly once
				// on either path.
				if (!withEffect)
				{
					mMainButtonGroupAE.Show(duration, delay*2, onComplete, null, tweenType, true);
					
					if (showWatchVideo)
						mGameOverWatchVideoAE.Show(duration, delay*4, null, null, tweenType, true);
				}
				
				
			});

		}, tweenType, true);
	
		// This value may be replaced below by "*" when a multiplayer race carries a quit penalty.
		MissionCompletedLabel.text = Config.Game.GameOverInfo.MissionCompleted;

		// The bonus texts are set only when the bonus is positive; otherwise a label keeps its
		// earlier text. CountMoney shows the matching label under the same test.
		if (Config.Game.GameOverInfo.TotalMoneyBonus1 > 0)
		{
			BonusLabel1.text = Config.Game.GameOverInfo.Bonus1String;
		}
		if (Config.Game.GameOverInfo.TotalMoneyBonus2 > 0)
		{
			BonusLabel2.text = Config.Game.GameOverInfo.Bonus2String;
		}

		if (Config.Game.GameOverInfo.isMultiplayerRace)
		{
			// A negative mission payout in a multiplayer race selects the quit-penalty caption.
			if (Config.Game.GameOverInfo.MissionCompletedMoney < 0)
			{
				MissionCompletedLabelText.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.QuitPenalty();
				MissionCompletedLabel.text = "*";
			}
			else
			{
				MissionCompletedLabelText.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.RaceWon();
			}

			PlayerNameLabel.text = Config.Game.GameOverInfo.PlayerName;
			PlayerAvatar.mainTexture = Config.Game.GameOverInfo.PlayerAvatar;
			PlayerVehicleSprite.spriteName = Config.Game.GameOverInfo.PlayerVehicleName;

			OpponentNameLabel.text = Config.Game.GameOverInfo.OpponentName;
			OpponentAvatar.mainTexture = Config.Game.GameOverInfo.OpponentAvatar;
			OpponentVehicleSprite.spriteName = Config.Game.GameOverInfo.OpponentVehicleName;
			
			// The win flag is tested before the cancelled flag, so if both are set the race is
			// shown as won.
			if (Config.Game.GameOverInfo.MultiplayerWin)
			{
				PlayerWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Winner();
				OpponentWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Loser();
				PlayerGlowSprite.gameObject.SetActive(true);
				OpponentGlowSprite.gameObject.SetActive(false);
			}
			else if (Config.Game.GameOverInfo.MultiplayerCancelled)
			{
				PlayerWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Cancelled();
				OpponentWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Cancelled();
				PlayerGlowSprite.gameObject.SetActive(false);
				OpponentGlowSprite.gameObject.SetActive(false);
			}
			else
			{
				PlayerWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Loser();
				OpponentWinnerLabel.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Winner();
				PlayerGlowSprite.gameObject.SetActive(false);
				OpponentGlowSprite.gameObject.SetActive(true);
			}

			mMultiplayerAE.Show(duration, delay*2, null, null, tweenType, true);

			// A multiplayer result offers only race-again and home; carrier-continue, share and
			// restart are hidden.
			RaceAgainButton.gameObject.SetActive(true);
			HomeButton.gameObject.SetActive(true);
			CarrierContinueButton.gameObject.SetActive(false);
			ShareButton.gameObject.SetActive(false);
			RestartButton.gameObject.SetActive(false);
		}
		else
		{
			// In single-player, race-again is hidden and share and restart are shown. A positive
			// mission payout swaps the home button for carrier-continue.
			MissionCompletedLabelText.text = DRAVATROSingleManager<LocalizedStringBuilder>.Instance.MissionCompleted();

			RaceAgainButton.gameObject.SetActive(false);
			ShareButton.gameObject.SetActive(true);
			RestartButton.gameObject.SetActive(true);

			if (Config.Game.GameOverInfo.MissionCompletedMoney > 0)
			{
				HomeButton.gameObject.SetActive(false);
				CarrierContinueButton.gameObject.SetActive(true);
			}
			else
			{
				HomeButton.gameObject.SetActive(true);
				CarrierContinueButton.gameObject.SetActive(false);
			}
		}
	}




	//--------------------------------------------------------------------
	public void Hide (float duration, float delay, System.Action onComplete=null)
	{
		// Every group is hidden with the same duration and delay, including groups that were never
		// shown. Only the BonusLabel2 animator carries onComplete, so the caller is notified when
		// that animation ends.
		int tweenType = -1;

		mMainButtonGroupAE.Hide (duration, delay, null, null, tweenType, true);

		mGameOverWatchVideoAE.Hide (duration, delay, null, null, tweenType, true);

		mScoreLevelGroupAE.Hide (duration, delay, null, null, tweenType, true);
		
		mGameOverLabelAE.Hide (duration, delay, null, null, tweenType, true);
		
		mMoneyGroupAE.Hide (duration, delay, null, null, tweenType, true);

		mCashDoublerLabelAE.Hide (duration, delay, null, null, tweenType, true);
		
		mBonusLabel1AE.Hide (duration, delay, null, null, tweenType, true);
		
		mBonusLabel2AE.Hide (duration, delay, onComplete, null, tweenType, true);

		mCarrierModeBonusLabelAE.Hide (duration, delay, true);

		mMultiplayerAE.Hide (duration, delay, null, null, tweenType, true);

		// The typewriter is switched off so that a later Show starts it again from the effect
		// path.
		GameOverTypeWriterEffect.enabled = false;
	}




	//--------------------------------------------------------------------
	void Update () 
	{
	}


	//--------------------------------------------------------------------
	private void CountMoney (float duration, float delay, float countTime, System.Action onComplete=null)
	{
		float bonusDelay = 0.6f;
		int tweenType = 1;

		new DelayedInvoke(this, delay, delegate {
			PlayCashSound(countTime);
		});

		// When Units is 1 the distance is divided by 1.6 before counting; for example, 16 is shown
		// as 10.
		if (DRAVATROSingletone<PlayerData>.Instance.Units == 1)
		{
			new PointsCounter(string.Empty, DistanceMeterLabel, PointsCounter.EPointsCounterFormat.TWO_DECIMAL_DIGIT, 0, 
			                  Config.Game.GameOverInfo.DistanceTraveled/1.6f, countTime, null);
		}
		else
		{
			new PointsCounter(string.Empty, DistanceMeterLabel, PointsCounter.EPointsCounterFormat.TWO_DECIMAL_DIGIT, 0, 
			                  Config.Game.GameOverInfo.DistanceTraveled, countTime, null);
		}
		
		new PointsCounter(string.Empty, SpeedingMeterLabel, PointsCounter.EPointsCounterFormat.ONE_DECIMAL_DIGIT, 
			                  0, Config.Game.GameOverInfo.SpeedingSeconds, countTime, null);
		
		new PointsCounter(string.Empty, CloseOvertakeLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
			                  0, Config.Game.GameOverInfo.CloseOvertakes, countTime, null);

		// A negative OppositeLineSeconds means the stat is absent. The label then shows "--" with
		// no prefix, the money shows "0", and the label's x is reset to 0.
		if (Config.Game.GameOverInfo.OppositeLineSeconds >= 0)
		{
			OppositeLineLabelPF.text = "S"; //1piece is a little bigger then the prefix "S", therefore i move it back a little bit
			OppositeLineLabel.transform.localPosition = new Vector3(-9, OppositeLineLabel.transform.localPosition.y, OppositeLineLabel.transform.localPosition.z);

			new PointsCounter(string.Empty, OppositeLineLabel, PointsCounter.EPointsCounterFormat.ONE_DECIMAL_DIGIT, 
				0, Config.Game.GameOverInfo.OppositeLineSeconds, countTime, null);
		
			new PointsCounter(string.Empty, OppositeLineMoneyLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
			                  0, Config.Game.GameOverInfo.OppositeLineMoney, countTime, null);
		}
		else
		{
			OppositeLineLabel.text = "--";
			OppositeLineLabelPF.text = string.Empty;
			OppositeLineMoneyLabel.text = "0";
			OppositeLineLabel.transform.localPosition = new Vector3(0, OppositeLineLabel.transform.localPosition.y, OppositeLineLabel.transform.localPosition.z);
		}
		
		new PointsCounter(string.Empty, DistanceMeterMoneyLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
			                  0, Config.Game.GameOverInfo.DistanceTravelledMoney, countTime, null);
		
		new PointsCounter(string.Empty, SpeedingMeterMoneyLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
			                  0, Config.Game.GameOverInfo.SpeedingMoney, countTime, null);
		
		new PointsCounter(string.Empty, CloseOvertakeMoneyLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
			                  0, Config.Game.GameOverInfo.CloseOvertakeMoney, countTime, null);
		
		new PointsCounter(string.Empty, MissionCompletedMoneyLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
		                  0, Config.Game.GameOverInfo.MissionCompletedMoney, countTime, null);
		
		// Each bonus value is a full running total, not an increment, so each step counts from the
		// previous total. For example, TotalMoney 1000, Bonus1 1200, Bonus2 1500 and a doubler
		// give 0→1000, 1000→1200, 1200→1500, 1500→3000.
		new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER, 
		                  0, Config.Game.GameOverInfo.TotalMoney, countTime, 
		                  delegate {
			                  
			if (Config.Game.GameOverInfo.TotalMoneyBonus1 > 0)
			{	
				new DelayedInvoke(this, bonusDelay, delegate {
				
					mBonusLabel1AE.Show(duration, delay, null, null, tweenType, true);
					
					new DelayedInvoke(this, delay, delegate {
						PlayCashSound(countTime/2);
					});

					new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER,
					                  Config.Game.GameOverInfo.TotalMoney, Config.Game.GameOverInfo.TotalMoneyBonus1, countTime/2, delegate
					                  {
						// Bonus 2 is checked only inside the bonus-1 branch, so when bonus 1 is
						// zero the chain never reaches it.
						if (Config.Game.GameOverInfo.TotalMoneyBonus2 > 0)
						{
							new DelayedInvoke(this, bonusDelay, delegate {
								
								mBonusLabel2AE.Show(duration, delay, null, null, tweenType, true);

								new DelayedInvoke(this, delay, delegate {
									PlayCashSound(countTime/2);
								});

								new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER,
								                  Config.Game.GameOverInfo.TotalMoneyBonus1, Config.Game.GameOverInfo.TotalMoneyBonus2, countTime/2, delegate
								                  {							
									// After bonus 2, the doubler counts from TotalMoneyBonus2 to
									// twice that value.
									if (Config.Game.GameOverInfo.CashDoubler)
									{
										new DelayedInvoke(this, bonusDelay, delegate {

											mCashDoublerLabelAE.Show(duration, delay, null, null, tweenType, true);
											
											new DelayedInvoke(this, delay, delegate {
												PlayCashSound(countTime/2);
											});
											
											new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER,
											                  Config.Game.GameOverInfo.TotalMoneyBonus2, Config.Game.GameOverInfo.TotalMoneyBonus2*2, countTime/2, delegate
											                  {
												if (onComplete != null)
												{
													onComplete();
												}
											});							
										});
									}
									else
									{
										if (onComplete != null)
										{
											onComplete();
										}
									}
						                  });
								
							});
						}
						else if (Config.Game.GameOverInfo.CashDoubler)
						{
							new DelayedInvoke(this, bonusDelay, delegate {
								
								mCashDoublerLabelAE.Show(duration, delay, null, null, tweenType, true);
								
								new DelayedInvoke(this, delay, delegate {
									PlayCashSound(countTime/2);
								});

								new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER,
								                  Config.Game.GameOverInfo.TotalMoneyBonus1, Config.Game.GameOverInfo.TotalMoneyBonus1*2, countTime/2, delegate
								                  {
									if (onComplete != null)
									{
										onComplete();
									}
								});
							});
						}
						else
						{
							if (onComplete != null)
							{
								onComplete();
							}
						}
					});
				});
			}
			else if (Config.Game.GameOverInfo.CashDoubler)	
			{
				new DelayedInvoke(this, bonusDelay, delegate {
					
					mCashDoublerLabelAE.Show(duration, delay, null, null, tweenType, true);
					
					new DelayedInvoke(this, delay, delegate {
						PlayCashSound(countTime/2);
					});

					new PointsCounter(string.Empty, TotalMoneyEarnedLabel, PointsCounter.EPointsCounterFormat.INTEGER,
					                  Config.Game.GameOverInfo.TotalMoney, Config.Game.GameOverInfo.TotalMoney*2, countTime/2, delegate
					                  {
						if (onComplete != null)
						{
							onComplete();
						}
					});
				});
			}
			else
			{
				// With no bonus and no doubler, onComplete runs as soon as the total counter
				// finishes.
				if (onComplete != null)
				{
					onComplete();
				}
			}
		});
	}
}
