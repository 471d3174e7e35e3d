using System;
using System.Collections;
using System.Collections.Generic;
using Config;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a race scene: joins the race's parts, starts, pauses and ends the race, and feeds the HUD.
/// </summary>
public class GameManager : DRAVATROSingleManager<GameManager>, IGameManagerInterface
{
	/// <summary>
	/// The HUD's channels, for the OutputNodes of the gauges and labels: speed and distance in the
	/// player's units (km/h and km, or mph and miles), RPM, the gear's text and the score. The
	/// loading screen keeps TWENTY.
	/// </summary>
	public const OutputManager.EOutputChannel SpeedChannel = OutputManager.EOutputChannel.ZERO;
	public const OutputManager.EOutputChannel RPMChannel = OutputManager.EOutputChannel.ONE;
	public const OutputManager.EOutputChannel GearChannel = OutputManager.EOutputChannel.TWO;
	public const OutputManager.EOutputChannel DistanceChannel = OutputManager.EOutputChannel.THREE;
	public const OutputManager.EOutputChannel ScoreChannel = OutputManager.EOutputChannel.FOUR;

	/// <summary>
	/// The ads service's placement of the rewarded video.
	/// </summary>
	private const string VideoPlacement = "rewardedVideo";
	private const string GameOverText = "GAME OVER";

	public PlayerVehicleController PlayerVehicle;
	/// <summary>
	/// The other player's car of a two-player race; a race of one has none.
	/// </summary>
	public OpponentVehicleController OpponentVehicle;
	public VehicleManager VehicleManager;
	public CameraController CameraController;
	public UIManager UIManager;

	/// <summary>
	/// Points per meter driven, times the multiplier: 2 at high speed, 2 in the opposite lane, 4
	/// with both. An overtake gives OvertakePoints times the combo.
	/// </summary>
	public float PointsPerMeter = 1f;
	public int OvertakePoints = 50;
	/// <summary>
	/// Seconds from a combo's first overtake within which the next ones add to it.
	/// </summary>
	public float ComboTime = 3f;
	public float GameOverFlyVelocity = 20f;
	public float GameOverFlyDuration = 1.5f;
	public float GameOverMenuDuration = 0.3f;
	public float GameOverMenuDelay = 0.1f;
	/// <summary>
	/// A nitro refill offered for gold while the car has none; the offer waits this many seconds.
	/// </summary>
	public int NitroGoldPrice = 5;
	public float BuyNitroTimeOut = 5f;
	/// <summary>
	/// Cash a quit from a multiplayer race costs.
	/// </summary>
	public int MultiplayerQuitPenalty = 500;
	/// <summary>
	/// Seconds between two PlayerState messages of the player's car in a two-player race.
	/// </summary>
	public float PlayerStateInterval = 0.1f;

	public event Action<int> OnScoreMultiplied;

	private IVehicleControlInterface mVehicle;
	private DRAVATROTimer mComboTimer;
	private bool mStarted;
	private bool mRunning;
	private bool mGameOver;
	private float mRaceTime;
	private float mScore;
	private int mLastMeters;
	private int mOvertakeCombo;
	private int mMaxOvertakeCombo;
	private int mNitroUses;
	private bool mHighSpeed;
	private bool mReverseLine;
	private RtmInterface mRtm;
	private bool mRaceAgainSent;
	private bool mOpponentRaceAgain;
	private bool mMultiplayer;
	private bool mReady;
	private bool mOpponentReady;
	private float mPlayerStateTime;
	private bool mVideoPaid;
	private RoadInfo[] mRoads;

	/// <summary>
	/// An endless race has no time limit.
	/// </summary>
	public float RemainingRaceTime
	{
		get
		{
			return Mathf.Infinity;
		}
	}

	public float RaceTime
	{
		get
		{
			return mRaceTime;
		}
	}

	/// <summary>
	/// GameScenario's EModeType.
	/// </summary>
	public int RaceMode
	{
		get
		{
			return (int)DRAVATROSingletone<GameScenario>.Instance.ModeType;
		}
	}

	public int Score
	{
		get
		{
			return (int)mScore;
		}
	}

	public int OvertakeCombo
	{
		get
		{
			return mOvertakeCombo;
		}
	}

	/// <summary>
	/// A two-player race's roads and traffic come out alike on both sides: they are seeded with
	/// the race's seed before they are made.
	/// </summary>
	private void Awake()
	{
		mMultiplayer = RaceMode == (int)GameScenario.EModeType.eMULTIPLAYER;
		if (mMultiplayer)
		{
			int lSeed = DRAVATROSingletone<GameScenario>.Instance.MultiplayerSeed;
			ObviousRandomVehicleID.Seed(lSeed);
			ObviousRandomVehiclePositions.Seed(lSeed);
			ObviousRandomRoadSequence.Seed(lSeed);
		}
	}

	private void Start()
	{
		int lCameraMode = DRAVATROSingletone<PlayerData>.Instance.CameraMode;
		mVehicle = PlayerVehicle;

		VehicleManager.Init(PlayerVehicle.transform, mVehicle, OpponentVehicle);
		VehicleManager.SetCameraMode(lCameraMode);
		CameraController.Init(mVehicle.GetTopCamTransform(), mVehicle.GetDriverTransform(), mVehicle.GetHoodTransform(), mVehicle.GetBackTransform(), mVehicle);
		CameraController.SetCameraFollowData(mVehicle.GetCameraFollowData());
		CameraController.SetCameraMode(lCameraMode);
		mVehicle.CameraMode = lCameraMode;
		DRAVATROSingleManager<DRAVATROAchievementManager>.Instance.Run(this, mVehicle);

		mRoads = FindObjectsOfType<RoadInfo>();
		foreach (RoadInfo lRoad in mRoads)
		{
			VehicleManager.OnRoadCreated(lRoad);
		}

		mComboTimer = new DRAVATROTimer(ComboTime, "Combo", ComboTime, false);
		mComboTimer.OnTick += OnComboTimeOut;
		OnScoreMultiplied += UIManager.ScoreMultiplied.SetMultiplier;
		mVehicle.OnOverTakeEvent += OnOverTake;
		mVehicle.OnHighSpeedEvent += OnHighSpeed;
		mVehicle.OnReverseLineEvent += OnReverseLine;
		mVehicle.OnNitroEvent += OnNitro;
		mVehicle.OnNitroAvailableEvent += OnNitroAvailable;
		mVehicle.OnCrashEvent += OnCrash;

		if (mMultiplayer)
		{
			StartCoroutine(_ShowLobby());
			return;
		}
		StartRace();
		OnNitroAvailable(mVehicle.GetNitroLevel() > 0f);
	}

	/// <summary>
	/// A two-player race waits in the lobby, opened once its screens have started, until both
	/// players are ready; the start countdown then starts the race.
	/// </summary>
	private IEnumerator _ShowLobby()
	{
		yield return null;
		UIMultiplayerStartMenu lLobby = UIManager.MultiplayerStartMenu;
		GameScenario lScenario = DRAVATROSingletone<GameScenario>.Instance;
		ShowPlayerInLobby(lLobby.PlayerLabel, lLobby.PlayerAvatar, lLobby.PlayerPerformanceRating, lLobby.PlayerMultiplayerRaceWins, lLobby.PlayerDriverScore, mRtm.GetSelf(), lScenario.PlayerRoomSetup);
		ShowPlayerInLobby(lLobby.OpponentLabel, lLobby.OpponentAvatar, lLobby.OpponentPerformanceRating, lLobby.OpponentMultiplayerRaceWins, lLobby.OpponentDriverScore, mRtm.GetOpponent(), lScenario.OpponentRoomSetup);
		lLobby.SetPlayerState(false);
		lLobby.SetOpponentState(mOpponentReady);
		lLobby.SetPlayerNitro(mVehicle.GetNitroLevel() > 0f, DRAVATROSingletone<PlayerData>.Instance.Gold >= NitroGoldPrice);
		lLobby.Show(delegate
		{
			BuyNitro();
			lLobby.SetPlayerNitro(true, false);
		}, OnReady, delegate (bool aFreeQuit)
		{
			lLobby.Hide();
			EndMultiplayerGame(!aFreeQuit, true, false);
		}, null);
	}

	private static void ShowPlayerInLobby(UILabel aName, UITexture aAvatar, UILabel aPerformance, UILabel aWins, UILabel aDriverScore, RtmParticipant aParticipant, RtmMessages.RoomSetup aSetup)
	{
		aName.text = aParticipant.DisplayName;
		aAvatar.mainTexture = aParticipant.Avatar;
		aPerformance.text = aSetup.VehiclePerformanceIndex.ToString();
		aWins.text = aSetup.MultiplayerRaceWins.ToString();
		aDriverScore.text = aSetup.DriverScore.ToString();
	}

	/// <summary>
	/// The player is ready (the lobby's button or its time-out): the opponent is told.
	/// </summary>
	private void OnReady()
	{
		mReady = true;
		UIManager.MultiplayerStartMenu.SetPlayerState(true);
		RtmMessages.ReadyInfo lReady = new RtmMessages.ReadyInfo();
		lReady.Ready = 1;
		mRtm.SendMessageToAll(true, lReady);
		StartCountdown();
	}

	private void StartCountdown()
	{
		if (mReady && mOpponentReady)
		{
			UIManager.MultiplayerStartMenu.SetStartingRaceState(true, StartRace);
		}
	}

	/// <summary>
	/// Where the player's car is, how it leans and how fast it goes, for the opponent's copy of it.
	/// </summary>
	private void SendPlayerState()
	{
		RtmMessages.PlayerState lState = new RtmMessages.PlayerState();
		Vector3 lPosition = PlayerVehicle.transform.position;
		lState.PositionX = lPosition.x;
		lState.LateralPositionY = lPosition.y;
		lState.PositionZ = lPosition.z;
		lState.LongitudalRotationX = PlayerVehicle.LongitudalRotationPoint.localEulerAngles.x;
		lState.SteeringRotationY = PlayerVehicle.SteeringRotationPoint.localEulerAngles.y;
		lState.LateralRotationZ = PlayerVehicle.LateralRotationPoint.localEulerAngles.z;
		lState.SpeedMs = mVehicle.GetSignedSpeed() / 3.6f;
		lState.LateralSpeedMs = mVehicle.GetLateralSpeedMs();
		mRtm.SendMessageToAll(false, lState);
	}

	private void Update()
	{
		if (mVehicle == null)
		{
			return;
		}

		if (mRunning)
		{
			mRaceTime += Time.deltaTime;
		}
		MoveRoadLeftBehind();
		// The distance is counted by the car, so a paused car adds nothing.
		int lMeters = mVehicle.GetDistanceMeters();
		mScore += (lMeters - mLastMeters) * PointsPerMeter * Multiplier;
		mLastMeters = lMeters;

		float lUnit = DRAVATROSingletone<PlayerData>.Instance.Units == 1 ? 1.6f : 1f;
		OutputManager lOutput = DRAVATROSingleManager<OutputManager>.Instance;
		lOutput.SetData(SpeedChannel, mVehicle.GetSpeed() / lUnit);
		lOutput.SetData(RPMChannel, mVehicle.GetRPM());
		lOutput.SetData(GearChannel, mVehicle.GetGearStr());
		lOutput.SetData(DistanceChannel, lMeters / 1000f / lUnit);
		lOutput.SetData(ScoreChannel, Score);

		// A two-player race: the first car to cover its distance wins and tells the opponent.
		if (!mMultiplayer || !mRunning)
		{
			return;
		}
		if (lMeters >= Game.Multiplayer.RaceDistance)
		{
			RtmMessages.FinishInfo lFinish = new RtmMessages.FinishInfo();
			lFinish.Time = mRaceTime;
			mRtm.SendMessageToAll(true, lFinish);
			EndMultiplayerGame(false, false, true);
		}
		else if ((mPlayerStateTime += Time.deltaTime) >= PlayerStateInterval)
		{
			mPlayerStateTime = 0f;
			SendPlayerState();
		}
	}

	/// <summary>
	/// The road goes on with the scene's own pieces: one that the player has passed by more than its
	/// length, drawn from those left behind (by ObviousRandomRoadSequence in a two-player race), is
	/// moved on to the front piece's offset, and its traffic is placed again. The onset pose leads
	/// from a piece's onset to its centre, the offset pose from its centre to its offset.
	/// </summary>
	private void MoveRoadLeftBehind()
	{
		List<RoadInfo> lBehind = new List<RoadInfo>();
		RoadInfo lFront = null;
		float lZ = PlayerVehicle.transform.position.z;
		foreach (RoadInfo lRoad in mRoads)
		{
			if (lZ - lRoad.transform.position.z - lRoad.OffsetPose.position.z > lRoad.Length)
			{
				lBehind.Add(lRoad);
			}
			if (lFront == null || lRoad.transform.position.z > lFront.transform.position.z)
			{
				lFront = lRoad;
			}
		}
		if (lBehind.Count == 0)
		{
			return;
		}
		RoadInfo lNext = lBehind[mMultiplayer ? ObviousRandomRoadSequence.Range(0, lBehind.Count) : UnityEngine.Random.Range(0, lBehind.Count)];
		VehicleManager.OnRoadWillDelete(lNext);
		lNext.transform.position = lFront.transform.position + lFront.OffsetPose.position + lNext.OnsetPose.position;
		VehicleManager.OnRoadCreated(lNext);
	}

	/// <summary>
	/// The next camera view, as the HUD's camera button gives it.
	/// </summary>
	public void ChangeCamera()
	{
		DRAVATROSingleManager<IOManager>.Instance.ChangeNextCamera();
	}

	/// <summary>
	/// Starts the car, the traffic and the camera, or resumes them after a pause; the distance
	/// counts from the first start.
	/// </summary>
	public void StartRace()
	{
		mVehicle.StartRace(!mStarted);
		mStarted = true;
		mRunning = !mGameOver;
		DRAVATROSingleManager<EnvManager>.Instance.SetSoundLevelSmoothly(1f, 1f);
		VehicleManager.SetPausedState(false);
		CameraController.SetPausedState(false);
	}

	public void PauseRace(bool aPause)
	{
		if (!aPause)
		{
			StartRace();
			return;
		}
		mVehicle.PauseRace();
		mRunning = false;
		DRAVATROSingleManager<EnvManager>.Instance.SetSoundLevelSmoothly(0f, 0.5f);
		VehicleManager.SetPausedState(true);
		CameraController.SetPausedState(true);
	}

	/// <summary>
	/// Shows or hides the pause menu and holds or frees the camera.
	/// </summary>
	public void SetPausedState(bool aPaused)
	{
		UIManager.SetPauseMenuState(aPaused);
		CameraController.SetPausedState(aPaused);
	}

	/// <summary>
	/// aCarrierContinue comes from the game over's carrier button; the menu opens the same way.
	/// </summary>
	public void LoadMainMenu(bool aCarrierContinue = false)
	{
		// The two-player race's room is left with it; the menu's next race is a race of one.
		if (mMultiplayer)
		{
			mRtm.LeaveRoom();
			DRAVATROSingletone<GameScenario>.Instance.ModeType = GameScenario.EModeType.eENDLESS;
		}
		SceneManager.LoadScene("Menu");
	}

	public void ReloadGame()
	{
		SceneManager.LoadScene(DRAVATROSingletone<GameScenario>.Instance.Level);
	}

	/// <summary>
	/// A rewarded video watched to the end doubles the race's earnings, once.
	/// </summary>
	public void OnGameOverWatchVideoButtonClicked()
	{
		ShowOptions lOptions = new ShowOptions();
		lOptions.resultCallback = OnVideoResult;
		Advertisement.Show(VideoPlacement, lOptions);
	}

	/// <summary>
	/// Ends a multiplayer race (the pause menu's abandon quits it as cancelled) with the game over
	/// screen in its multiplayer form: the race's figures pay nothing there, and a quit charges
	/// MultiplayerQuitPenalty, shown as a negative mission payout.
	/// </summary>
	public void EndMultiplayerGame(bool aQuit, bool aCancelled, bool aWin)
	{
		if (mGameOver)
		{
			return;
		}
		PauseRace(true);
		mGameOver = true;

		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		int lMoney = aQuit ? -MultiplayerQuitPenalty : 0;
		lPlayer.Cash += lMoney;
		if (aWin)
		{
			lPlayer.MultiplayerRaceWins++;
		}
		lPlayer.Save();

		FillRaceFigures(true);
		RtmParticipant lSelf = mRtm.GetSelf();
		RtmParticipant lOpponent = mRtm.GetOpponent();
		Game.GameOverInfo.PlayerName = lSelf.DisplayName;
		Game.GameOverInfo.PlayerAvatar = lSelf.Avatar;
		Game.GameOverInfo.PlayerVehicleName = PlayerVehicle.name;
		Game.GameOverInfo.OpponentName = lOpponent.DisplayName;
		Game.GameOverInfo.OpponentAvatar = lOpponent.Avatar;
		Game.GameOverInfo.OpponentVehicleName = OpponentVehicle.name;
		Game.GameOverInfo.MultiplayerWin = aWin;
		Game.GameOverInfo.MultiplayerCancelled = aCancelled;
		Game.GameOverInfo.DistanceTravelledMoney = Game.GameOverInfo.SpeedingMoney = Game.GameOverInfo.CloseOvertakeMoney = Game.GameOverInfo.OppositeLineMoney = 0;
		Game.GameOverInfo.MissionCompletedMoney = Game.GameOverInfo.TotalMoney = Game.GameOverInfo.TotalMoneyEarned = lMoney;
		Game.GameOverInfo.CashDoubler = false;
		Game.GameOverInfo.DriverScore = DriverScore(lPlayer);
		Game.GameOverInfo.DriverScoreForRace = 0f;

		UIManager.GameOverManager.Show(GameOverMenuDuration, GameOverMenuDelay, false, true);
	}

	/// <summary>
	/// Asks the opponent for another race; it loads once both have asked.
	/// </summary>
	public void OnRaceAgainButtonClicked()
	{
		mRaceAgainSent = true;
		mRtm.SendMessageToAll(true, new RtmMessages.RaceAgain());
		UIManager.GameOverManager.SetRaceAgainState(false);
		UIManager.GameOverManager.SetPlayerStatus(DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Ready());
		if (mOpponentRaceAgain)
		{
			ReloadGame();
		}
	}

	private void OnEnable()
	{
		mRtm = NetworkUtils.Rtm;
		if (mRtm != null)
		{
			mRtm.OnMessageIncomeEvent += OnMessageIncome;
			mRtm.OnParticipantLeftEvent += OnParticipantLeft;
		}
	}

	private void OnDisable()
	{
		if (mRtm != null)
		{
			mRtm.OnMessageIncomeEvent -= OnMessageIncome;
			mRtm.OnParticipantLeftEvent -= OnParticipantLeft;
		}
	}

	/// <summary>
	/// The opponent leaving the room closes the lobby, as its quit does, and ends the race as
	/// cancelled.
	/// </summary>
	private void OnParticipantLeft(RtmParticipant aParticipant)
	{
		UIManager.MultiplayerStartMenu.Hide();
		EndMultiplayerGame(false, true, false);
	}

	/// <summary>
	/// The opponent's ReadyInfo sets its state in the lobby; a FinishInfo that comes first means
	/// the race is lost.
	/// </summary>
	private void OnMessageIncome(bool aReliable, string aSenderId, RtmMessages.Message aMessage)
	{
		if (aMessage is RtmMessages.ReadyInfo)
		{
			mOpponentReady = true;
			UIManager.MultiplayerStartMenu.SetOpponentState(true);
			StartCountdown();
		}
		else if (aMessage is RtmMessages.FinishInfo)
		{
			EndMultiplayerGame(false, false, false);
		}
		else if (aMessage is RtmMessages.RaceAgain)
		{
			mOpponentRaceAgain = true;
			UIManager.GameOverManager.SetOpponentStatus(DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Ready());
			if (mRaceAgainSent)
			{
				ReloadGame();
			}
		}
	}

	private void OnVideoResult(ShowResult aResult)
	{
		if (aResult != ShowResult.Finished || mVideoPaid)
		{
			return;
		}
		mVideoPaid = true;
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		lPlayer.Cash += Game.GameOverInfo.TotalMoneyEarned;
		lPlayer.GameStat.MoneyEarned += Game.GameOverInfo.TotalMoneyEarned;
		Game.GameOverInfo.TotalMoneyEarned *= 2;
		lPlayer.Save();
		UIManager.GameOverManager.DuplicateEarning(GameOverMenuDuration);
		UIManager.GameOverManager.HideWatchVideoButton(GameOverMenuDuration);
	}

	/// <summary>
	/// A combo counts the overtakes made within ComboTime of its first one.
	/// </summary>
	private void OnOverTake(bool aOnTheRight)
	{
		if (mComboTimer.IsRunning)
		{
			mOvertakeCombo++;
		}
		else
		{
			mOvertakeCombo = 1;
			mComboTimer.Start(this);
		}
		mMaxOvertakeCombo = Mathf.Max(mMaxOvertakeCombo, mOvertakeCombo);

		int lPoints = OvertakePoints * mOvertakeCombo;
		mScore += lPoints;
		UIManager.Overtake.Overtake(aOnTheRight ? 1 : -1, lPoints.ToString());
		UIManager.OvertakeCombo.SetCombo(mOvertakeCombo, mComboTimer);
	}

	private void OnComboTimeOut()
	{
		mOvertakeCombo = 0;
	}

	private int Multiplier
	{
		get
		{
			return (mHighSpeed ? 2 : 1) * (mReverseLine ? 2 : 1);
		}
	}

	/// <summary>
	/// The car raises these only when they change, and so does the multiplier.
	/// </summary>
	private void OnHighSpeed(bool aHighSpeed)
	{
		mHighSpeed = aHighSpeed;
		OnScoreMultiplied(Multiplier);
	}

	private void OnReverseLine(bool aReverseLine)
	{
		mReverseLine = aReverseLine;
		OnScoreMultiplied(Multiplier);
	}

	private void OnNitro(bool aActive)
	{
		if (aActive)
		{
			mNitroUses++;
		}
	}

	/// <summary>
	/// With no nitro left, a refill is offered where the player has the gold.
	/// </summary>
	private void OnNitroAvailable(bool aAvailable)
	{
		if (aAvailable || mGameOver || DRAVATROSingletone<PlayerData>.Instance.Gold < NitroGoldPrice)
		{
			return;
		}
		UIManager.BuyNitro.ShowBuyNitroMenu(BuyNitroTimeOut, BuyNitro, null);
	}

	private void BuyNitro()
	{
		DRAVATROSingletone<PlayerData>.Instance.Gold -= NitroGoldPrice;
		DRAVATROSingletone<PlayerData>.Instance.Save();
		mVehicle.SetNitroLevel(1f);
	}

	private void OnCrash(Vector3 aPosition, List<CollisionInfo> aCollisions, bool aOncoming)
	{
		// A crash ends a two-player race as lost.
		if (mMultiplayer)
		{
			EndMultiplayerGame(false, false, false);
			return;
		}
		if (mGameOver)
		{
			return;
		}
		mGameOver = true;
		mRunning = false;
		DRAVATROSingleManager<EnvManager>.Instance.SetSoundLevelSmoothly(0f, 0.5f);
		FillGameOverInfo();

		CameraController.GameOver(GameOverFlyVelocity, GameOverFlyDuration, delegate
		{
			bool lVideo = Game.GameOverInfo.TotalMoneyEarned > 0 && Advertisement.IsReady(VideoPlacement);
			UIManager.GameOverManager.Show(GameOverMenuDuration, GameOverMenuDelay, lVideo, true);
		});
	}

	/// <summary>
	/// The race's figures, read by the game over screen in both its forms. The opposite lane
	/// counts only on a two-way road (-1 marks it not applicable).
	/// </summary>
	private void FillRaceFigures(bool aMultiplayer)
	{
		Game.GameOverInfo.isMultiplayerRace = aMultiplayer;
		Game.GameOverInfo.GameOverType = GameOverText;
		Game.GameOverInfo.MissionCompleted = "--";
		Game.GameOverInfo.Score = Score;
		Game.GameOverInfo.DistanceTraveled = mVehicle.GetDistanceMeters() / 1000f;
		Game.GameOverInfo.SpeedingSeconds = mVehicle.GetTotalHighSpeedSeconds();
		Game.GameOverInfo.CloseOvertakes = mVehicle.GetTotalOvertake();
		Game.GameOverInfo.OppositeLineSeconds = DRAVATROSingletone<GameScenario>.Instance.WayType == GameScenario.EWayType.eTWO_WAY ? mVehicle.GetTotalReverseLineSeconds() : -1f;
		Game.GameOverInfo.TotalMoneyBonus1 = Game.GameOverInfo.TotalMoneyBonus2 = 0;
	}

	/// <summary>
	/// The results of a single-player race and their money at Config.Game.MoneyRates; the
	/// earnings go to the player's cash (doubled with the cash doubler) and the race to GameStat,
	/// and the player is saved.
	/// </summary>
	private void FillGameOverInfo()
	{
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		PlayerData.GameStatInfo lStat = lPlayer.GameStat;
		float lDriverScoreBefore = DriverScore(lPlayer);
		FillRaceFigures(false);
		float lKm = Game.GameOverInfo.DistanceTraveled;

		Game.GameOverInfo.DistanceTravelledMoney = Mathf.RoundToInt(lKm * Game.MoneyRates.PerKilometer);
		Game.GameOverInfo.SpeedingMoney = Mathf.RoundToInt(Game.GameOverInfo.SpeedingSeconds * Game.MoneyRates.PerSpeedingSecond);
		Game.GameOverInfo.CloseOvertakeMoney = Game.GameOverInfo.CloseOvertakes * Game.MoneyRates.PerCloseOvertake;
		Game.GameOverInfo.OppositeLineMoney = Mathf.RoundToInt(Mathf.Max(Game.GameOverInfo.OppositeLineSeconds, 0f) * Game.MoneyRates.PerOppositeLineSecond);
		Game.GameOverInfo.MissionCompletedMoney = 0;
		Game.GameOverInfo.TotalMoney = Game.GameOverInfo.DistanceTravelledMoney + Game.GameOverInfo.SpeedingMoney
			+ Game.GameOverInfo.CloseOvertakeMoney + Game.GameOverInfo.OppositeLineMoney;
		Game.GameOverInfo.CashDoubler = lPlayer.OwnedItems.Contains(DRAVATROPurchaseManager._cashDoublerItemProductId);
		Game.GameOverInfo.TotalMoneyEarned = Game.GameOverInfo.TotalMoney * (Game.GameOverInfo.CashDoubler ? 2 : 1);

		lPlayer.Cash += Game.GameOverInfo.TotalMoneyEarned;
		lStat.MoneyEarned += Game.GameOverInfo.TotalMoneyEarned;
		lStat.TotalDistanceTravelled += lKm;
		lStat.TotalOvertakesTaken += Game.GameOverInfo.CloseOvertakes;
		lStat.MaxOvertakeCombo = Mathf.Max(lStat.MaxOvertakeCombo, mMaxOvertakeCombo);
		lStat.ReverseDirTime += mVehicle.GetTotalReverseLineSeconds();
		lStat.HighSpeedTime += Game.GameOverInfo.SpeedingSeconds;
		lStat.NumberOfGamesPlayed++;
		lStat.NumberOfCrashes++;
		lStat.NumberOfNitroUsed += mNitroUses;
		lStat.TotalRaceTime += mRaceTime;
		lStat.MaxSpeed = Mathf.Max(lStat.MaxSpeed, mVehicle.GetMaxReachedSpeed());
		if (lStat.TotalRaceTime > 0f)
		{
			lStat.AverageSpeed = lStat.TotalDistanceTravelled / (lStat.TotalRaceTime / 3600f);
		}
		lPlayer.Save();

		Game.GameOverInfo.DriverScore = DriverScore(lPlayer);
		Game.GameOverInfo.DriverScoreForRace = Game.GameOverInfo.DriverScore - lDriverScoreBefore;
	}

	/// <summary>
	/// The driver's points from the totals, as the stats menu counts them; the menu's room sends them.
	/// </summary>
	public static float DriverScore(PlayerData aPlayer)
	{
		PlayerData.CarrierInfo lStage = PlayerData.CarrierInfo.GetCarrierInfoByName(aPlayer.CurrentCarrierStage);
		return GameUtils.DrivePoint.CalculateDriverPoint(aPlayer.GameStat.TotalDistanceTravelled, aPlayer.GameStat.TotalOvertakesTaken,
			aPlayer.GameStat.MaxOvertakeCombo, aPlayer.GameStat.ReverseDirTime, aPlayer.MultiplayerRaceWins,
			aPlayer.GameStat.MoneyEarned, aPlayer.GameStat.GoldEarned, lStage != null ? lStage.Index : 0).Total;
	}
}
