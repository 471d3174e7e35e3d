/*
 * Exercises the two-player race through its messages. RtmDataManipulator turns each Message into
 * bytes tagged with a view id and back. The test's GameServices lets ReceiveMessage inject the
 * opponent's messages and records the player's messages in SentMessages. The lobby, opponent-car
 * and race tests drive the game with frames and these messages, then check the UI, PlayerData and
 * Config.Game.GameOverInfo. MultiJoinTests starts at the menu and follows the search into the race
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RtmMessages;
using UnityEngine;
using Xunit;

/// <summary>
/// The two-player race's messages: RtmDataManipulator's bytes.
/// </summary>
public class MultiMessageTests : WorldTest
{
	[Fact]
	public void EachMessageRoundTripsWithItsViewId()
	{
		Message[] lMessages = { new RoomSetup { RandomSeed = 7, BodyColorRed = 200, CarSelection = "VW_Golf_VII_2013" },
			new PlayerState { PositionZ = 120.5f, SpeedMs = 30f, ReservedInt2 = -3 }, new ReadyInfo { Ready = 1 }, new FinishInfo { Time = 61.25f },
			new StartInfo(), new RaceAgain(), new VersionInfo { Version = 3 },
			new QueryInt { QueryId = QueryInt.GameVariant_Query, Data1 = 2 } };
		foreach (Message lMessage in lMessages)
		{
			byte lView = 0;
			// Assert.Equal compares the decoded object with the original, so messages must compare
			// by value. Each must also carry back the view id 9.
			Assert.Equal(lMessage, RtmDataManipulator.DeserializeMessage(RtmDataManipulator.SerializeMessage(lMessage, 9), ref lView));
			Assert.Equal(9, lView);
		}
	}

	[Theory]
	[InlineData(new byte[] { FinishInfo.MESSAGEID }, 0)]
	[InlineData(new byte[] { FinishInfo.MESSAGEID, 4, 1, 2, 3 }, 4)]
	[InlineData(new byte[] { 200, 5, 1, 2, 3, 4, 5, 6, 7, 8 }, 5)]
	public void AShortOrUnknownMessageIsNotRead(byte[] aData, byte aView)
	{
		// A lone id byte leaves the view at 0. When a view byte is present it is read even if the
		// body is too short or the id is unknown, and null is still returned.
		byte lView = 0;
		Assert.Null(RtmDataManipulator.DeserializeMessage(aData, ref lView));
		Assert.Equal(aView, lView);
	}
}

/// <summary>
/// The lobby before a two-player race: UIMultiplayerStartMenu's countdowns and buttons.
/// </summary>
public class MultiLobbyTests : WorldTest
{
	private readonly UIMultiplayerStartMenu mMenu;
	private int mReady, mNitro, mStarted;
	private readonly List<bool> mQuits = new List<bool>();

	public MultiLobbyTests()
	{
		mMenu = Make<UIMultiplayerStartMenu>("Lobby");
		foreach (FieldInfo lField in typeof(UIMultiplayerStartMenu).GetFields())
		{
			GameObject lObject = new GameObject(lField.Name);
			lObject.transform.SetParent(mMenu.transform, false);
			// Every public field of the lobby gets a child object holding a component of that
			// field's type.
			lField.SetValue(mMenu, lObject.AddComponent(lField.FieldType));
		}
		// MainWidget starts hidden so the tests can see Show reveal it.
		mMenu.MainWidget.gameObject.SetActive(false);
		EngineHost.Step();
		// The callbacks, in order: buying nitro, becoming ready, and quitting with a flag that is
		// true for a free quit. The fourth is left null.
		mMenu.Show(() => mNitro++, () => mReady++, mQuits.Add, null);
	}

	[Fact]
	public void ThePlayerIsReadyByHimselfWhenTheReadyTimeRunsOut()
	{
		Assert.True(mMenu.MainWidget.gameObject.activeSelf);
		// After 6.2 s the player is not yet ready. By 6.5 s the timeout has made him ready,
		// emptied its sprite and hidden the button.
		EngineHost.RunFor(6.2f);
		Assert.Equal(0, mReady);
		Assert.True(mMenu.ReadyButton.gameObject.activeSelf);
		EngineHost.RunFor(0.3f);
		Assert.Equal(1, mReady);
		Assert.Equal(0f, mMenu.ReadyTimeOutSprite.fillAmount);
		Assert.False(mMenu.ReadyButton.gameObject.activeSelf);
	}

	[Fact]
	public void TheReadyButtonMakesThePlayerReadyOnce()
	{
		EngineHost.RunFor(1f);
		// A click readies the player once; the timeout passing later does not call the ready
		// callback again.
		mMenu.OnReadyButtonClicked();
		EngineHost.RunFor(8f);
		Assert.Equal(1, mReady);
		Assert.False(mMenu.ReadyButton.gameObject.activeSelf);
		Assert.Equal(LocalizedStringBuilder.Instance.Ready(), mMenu.PlayerReadyLabel.text);
		mMenu.SetOpponentState(false);
		Assert.Equal(LocalizedStringBuilder.Instance.Waiting(), mMenu.OpponentReadyLabel.text);
	}

	[Theory]
	[InlineData(16f, false)]
	[InlineData(16.6f, true)]
	public void AQuitIsFreeOnlyOnceTheFreeQuitTimeHasRunOut(float aSeconds, bool aFree)
	{
		// 16 s is still inside the penalty window and 16.6 s is past it. The quit callback gets
		// the free flag, and the matching widget shows.
		EngineHost.RunFor(aSeconds);
		mMenu.OnQuitButtonClicked();
		Assert.Equal(new[] { aFree }, mQuits);
		Assert.Equal(aFree, mMenu.FreeToQuitWidget.gameObject.activeSelf);
		Assert.Equal(!aFree, mMenu.PenaltyQuitWidget.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(false, true, true)]
	[InlineData(false, false, false)]
	[InlineData(true, true, false)]
	public void NitroCanBeBoughtOnlyWithoutItAndWithTheGold(bool aNitro, bool aGold, bool aOffered)
	{
		mMenu.SetPlayerNitro(aNitro, aGold);
		mMenu.SetOpponentNitro(aNitro);
		Assert.Equal(aOffered, mMenu.BuyNitroButton.gameObject.activeSelf);
		Assert.Equal(mMenu.PlayerNitroSprite.color, mMenu.OpponentNitroSprite.color);
		// Without nitro the sprite's green is 84/255; with nitro it is 1. The opponent sprite
		// shows the same state.
		Assert.Equal(aNitro ? 1f : 84 / 255f, mMenu.PlayerNitroSprite.color.g, 3);
		// The buy handler calls its callback in every row, whether the button was offered or not.
		mMenu.OnBuyNitroButtonClicked();
		Assert.Equal(1, mNitro);
	}

	[Fact]
	public void TheStartCountsFourToOneThenStartsTheRaceAndHides()
	{
		EngineHost.Step();
		mMenu.SetStartingRaceState(true, () => mStarted++);
		List<string> lCount = new List<string> { mMenu.StartingLabel.text };
		// Frames run until start is called, at most 300, and each label change is recorded. The
		// count must therefore show 4, 3, 2, 1 with nothing in between.
		for (int i = 0; i < 300 && mStarted == 0; i++)
		{
			EngineHost.Step();
			if (lCount[^1] != mMenu.StartingLabel.text)
			{
				lCount.Add(mMenu.StartingLabel.text);
			}
		}
		Assert.Equal(new[] { "4", "3", "2", "1" }, lCount);
		Assert.Equal(1, mStarted);
		// A second later the lobby is hidden and start has not been called again.
		EngineHost.RunFor(1f);
		Assert.False(mMenu.MainWidget.gameObject.activeSelf);
		Assert.Equal(1, mStarted);
	}
}

/// <summary>
/// The opponent's car: placed by the PlayerState messages that come, lamps through LightSwitcher.
/// </summary>
public class MultiOpponentTests : WorldTest
{
	private readonly GameServices mServices = new GameServices();
	private readonly OpponentVehicleController mOpponent;

	public MultiOpponentTests()
	{
		NetworkUtils.Rtm = mServices;
		mOpponent = Make<OpponentVehicleController>("Opponent");
		// Each rotation point is its own object, so its local angles can be checked separately.
		mOpponent.LateralRotationPoint = new GameObject("Lateral").transform;
		mOpponent.LongitudalRotationPoint = new GameObject("Longitudal").transform;
		mOpponent.SteeringRotationPoint = new GameObject("Steering").transform;
		mOpponent.Lights = new[] { new GameObject("Lamp") };
	}

	[Fact]
	public void TheOpponentIsPlacedByTheStatesThatComeAndGoesOnAtTheirSpeeds()
	{
		CarEntity lEntity = mOpponent.GetComponent<CarEntity>();
		mServices.ReceiveMessage(false, "b", RtmDataManipulator.SerializeMessage(new ReadyInfo { Ready = 1 }, 0));
		mServices.ReceiveMessage(false, "b", RtmDataManipulator.SerializeMessage(new PlayerState { PositionX = 1.8f, LateralPositionY = 0.5f,
			PositionZ = 100f, LongitudalRotationX = 2f, SteeringRotationY = 10f, LateralRotationZ = 3f, SpeedMs = -30f, LateralSpeedMs = 2f }, 0));
		Assert.False(lEntity.IsLocal);
		Assert.Equal(new Vector3(1.8f, 0.5f, 100f), lEntity.MainTransform.position);
		Assert.Equal(new Vector3(2f, 0f, 0f), lEntity.LongitudalRotationPoint.localEulerAngles, new Vector3Near());
		Assert.Equal(new Vector3(0f, 10f, 0f), lEntity.SteeringRotationPoint.localEulerAngles, new Vector3Near());
		Assert.Equal(new Vector3(0f, 0f, 3f), lEntity.LateralRotationPoint.localEulerAngles, new Vector3Near());
		// Speed is the size of SpeedMs; SignedSpeed keeps its sign.
		Assert.Equal(30f, lEntity.Speed);
		Assert.Equal(-30f, lEntity.SignedSpeed);
		EngineHost.RunFor(0.5f);
		// Half a second at the state's speeds: x is 1.8 + 2 × 0.5 = 2.8 and z is 100 − 30 × 0.5 =
		// 85.
		Assert.Equal(new Vector3(2.8f, 0.5f, 85f), mOpponent.transform.position, new Vector3Near());
		mOpponent.gameObject.SetActive(false);
		// An inactive opponent ignores states, so the empty state leaves z at 85.
		mServices.ReceiveMessage(false, "b", RtmDataManipulator.SerializeMessage(new PlayerState(), 0));
		Assert.Equal(85f, mOpponent.transform.position.z, 2);
	}

	[Theory]
	[InlineData(GameScenario.ETimeOfDayType.eMORNING, true)]
	[InlineData(GameScenario.ETimeOfDayType.eEVENING, true)]
	public void TheOpponentsLampsFollowTheSwitchInTheMorning(GameScenario.ETimeOfDayType aTime, bool aOn)
	{
		GameScenario.Instance.TimeOfDayType = aTime;
		foreach (string lName in TrafficTests.Models)
		{
			EngineHost.RegisterPrefab(lName, TrafficTests.Car);
		}
		// The traffic prefabs are registered before Init, which takes the opponent as its third
		// argument.
		Make<VehicleManager>("Traffic").Init(new GameObject("Player").transform, null, mOpponent);
		mOpponent.gameObject.layer = Config.Layers.OpponentVehicleLayer;
		mOpponent.gameObject.AddComponent<BoxCollider>();
		// The lamp starts opposite to the switch, so the morning row shows the switch changing it.
		mOpponent.Lights[0].SetActive(!aOn);
		LightSwitcher lSwitch = Make<LightSwitcher>("Tunnel");
		lSwitch.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		lSwitch.switchOn = aOn;
		EngineHost.Step();
		// In the morning the lamps take the switch's setting; otherwise they take the opposite.
		Assert.Equal(aTime == GameScenario.ETimeOfDayType.eMORNING ? aOn : !aOn, mOpponent.Lights[0].activeSelf);
	}

	private class Vector3Near : IEqualityComparer<Vector3>
	{
		/// <summary>
		/// Vectors count as equal within 0.01 of each other. GetHashCode returns one value for all,
		/// so hashing never separates vectors that compare equal.
		/// </summary>
		public bool Equals(Vector3 a, Vector3 b) => (a - b).magnitude < 0.01f;
		public int GetHashCode(Vector3 v) => 0;
	}
}

/// <summary>
/// The race's end in a two-player race: the pause menu's abandon and race again.
/// </summary>
public class MultiRaceTests : RaceTest
{
	private readonly GameServices mServices = new GameServices();

	public MultiRaceTests()
	{
		NetworkUtils.Rtm = mServices;
		// The opponent and the mode are set before Race builds the race.
		mServices.Opponent = new RtmParticipant("p1", "Rival");
		GameScenario.Instance.ModeType = GameScenario.EModeType.eMULTIPLAYER;
		Race();
	}

	// Both players ready in the lobby, and its countdown run.
	private void StartTogether()
	{
		mServices.ReceiveMessage(true, "p1", RtmDataManipulator.SerializeMessage(new ReadyInfo { Ready = 1 }, 0));
		EngineHost.Step();
		mGame.UIManager.MultiplayerStartMenu.OnReadyButtonClicked();
		EngineHost.RunFor(4.5f);
		// A running race clock shows that both ready messages and the countdown went through.
		Assert.True(mGame.RaceTime > 0f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ACrashLosesAndTheOpponentLeavingCancelsInTheTwoPlayerGameOver(bool aLeave)
	{
		StartTogether();
		// Leaving cancels the race. The other row sets up Standing(1.8, 40) and then throttles,
		// which gives the crash that loses.
		if (aLeave)
		{
			mServices.OpponentLeaves();
		}
		else
		{
			Standing(1.8f, 40f);
			mHud.OnThrottlePressed();
		}
		EngineHost.RunFor(8f);
		UIGameOverManager lOver = mGame.UIManager.GameOverManager;
		Assert.True(lOver.RaceAgainButton.gameObject.activeSelf);
		Assert.False(lOver.RestartButton.gameObject.activeSelf);
		// In both rows the game over offers race again and hides restart. The opponent label reads
		// Cancelled after he left and Winner after the crash.
		Assert.Equal(aLeave ? LocalizedStringBuilder.Instance.Cancelled() : LocalizedStringBuilder.Instance.Winner(), lOver.OpponentWinnerLabel.text);
	}

	[Fact]
	public void TheOpponentLeavingClosesTheLobbySoThatReadyStartsNoRace()
	{
		UIMultiplayerStartMenu lLobby = mGame.UIManager.MultiplayerStartMenu;
		mServices.ReceiveMessage(true, "p1", RtmDataManipulator.SerializeMessage(new ReadyInfo { Ready = 1 }, 0));
		EngineHost.RunFor(1f);
		Assert.True(lLobby.MainWidget.gameObject.activeSelf);
		mServices.OpponentLeaves();
		EngineHost.RunFor(1f);
		Assert.False(lLobby.MainWidget.gameObject.activeSelf);
		mHud.OnThrottlePressed();
		lLobby.OnReadyButtonClicked();
		EngineHost.RunFor(6f);
		// The car stays at its start (1.8, 0, 0) with no speed: once the lobby is closed, neither
		// throttle nor ready starts a race.
		Assert.Equal(Vector3.zero, mCar.transform.position - new Vector3(1.8f, 0f, 0f));
		Assert.Equal(0f, mCar.GetSpeed());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheFirstToCoverTheDistanceWinsAndTheOtherLoses(bool aWin)
	{
		// The flag is cleared so the loop below can wait for the game over to set it.
		Config.Game.GameOverInfo.isMultiplayerRace = false;
		StartTogether();
		mHud.OnThrottlePressed();
		if (!aWin)
		{
			// In the losing row the player drives for 10 s, then the opponent's FinishInfo with a
			// time of 9 s arrives.
			EngineHost.RunFor(10f, 0.1f);
			mServices.ReceiveMessage(true, "p1", RtmDataManipulator.SerializeMessage(new FinishInfo { Time = 9f }, 0));
		}
		// The race runs for at most 200 s, in 0.1 s frames, until the game over sets the flag.
		for (int i = 0; i < 200 && !Config.Game.GameOverInfo.isMultiplayerRace; i++)
			EngineHost.RunFor(1f, 0.1f);

		byte lView = 0;
		// The sent bytes are decoded again. The player always sent states, but sent a FinishInfo
		// only when he covered the race distance himself.
		List<Message> lSent = mServices.SentMessages.ConvertAll(m => RtmDataManipulator.DeserializeMessage(m, ref lView));
		Assert.Contains(lSent, m => m is PlayerState);
		Assert.Equal(aWin, lSent.Exists(m => m is FinishInfo));
		Assert.Equal(aWin, mCar.GetDistanceMeters() >= Config.Game.Multiplayer.RaceDistance);
		Assert.Equal(aWin, Config.Game.GameOverInfo.MultiplayerWin);
		Assert.Equal(aWin ? 1 : 0, PlayerData.Instance.MultiplayerRaceWins);
		Assert.Equal("Rival", Config.Game.GameOverInfo.OpponentName);
		Assert.Equal("Player", Config.Game.GameOverInfo.PlayerName);
	}

	[Fact]
	public void AbandonEndsTheRaceCancelledWithTheQuitPenaltyCharged()
	{
		PlayerData.Instance.Cash = 2000;
		mHud.OnThrottlePressed();
		EngineHost.RunFor(1f);
		mHud.OnPauseButtonClicked();
		mHud.OnPauseAbandonMultiplayerButtonClicked();
		float lZ = mCar.transform.position.z;
		EngineHost.RunFor(3f);
		// After abandoning, the car stands still.
		Assert.Equal(lZ, mCar.transform.position.z);
		Assert.False(mGame.UIManager.PauseMenu.gameObject.activeSelf);
		// The penalty is charged once: the second EndMultiplayerGame below leaves the cash at 2000
		// minus it.
		Assert.Equal(2000 - mGame.MultiplayerQuitPenalty, PlayerData.Instance.Cash);
		UIGameOverManager lOver = mGame.UIManager.GameOverManager;
		Assert.True(lOver.MultiplayerWidget.gameObject.activeSelf);
		Assert.Equal(LocalizedStringBuilder.Instance.QuitPenalty(), lOver.MissionCompletedLabelText.text);
		Assert.Equal(LocalizedStringBuilder.Instance.Cancelled(), lOver.OpponentWinnerLabel.text);
		// The money line shows the penalty as a negative amount.
		Assert.Equal((-mGame.MultiplayerQuitPenalty).ToString(), lOver.TotalMoneyEarnedLabel.text);
		mGame.EndMultiplayerGame(true, true, false);
		Assert.Equal(2000 - mGame.MultiplayerQuitPenalty, PlayerData.Instance.Cash);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RaceAgainLoadsTheRaceOnceBothPlayersAskedForIt(bool aOpponentFirst)
	{
		// Ending the race first makes the game-over's race-again button available.
		mGame.EndMultiplayerGame(false, true, false);
		byte[] lRaceAgain = RtmDataManipulator.SerializeMessage(new RaceAgain(), 0);
		if (aOpponentFirst)
		{
			mServices.ReceiveMessage(true, "b", lRaceAgain);
		}
		mHud.OnGameOverRaceAgainButtonClicked();
		// In either row the player's click sends exactly one RaceAgain.
		Assert.Equal(lRaceAgain, Assert.Single(mServices.SentMessages));
		// If the opponent asked first, the click reloads at once and the old GameManager is gone.
		// Otherwise the button is disabled until his message arrives.
		Assert.Equal(aOpponentFirst, mGame == null);
		if (!aOpponentFirst)
		{
			Assert.False(mGame.UIManager.GameOverManager.RaceAgainButton.isEnabled);
			mServices.ReceiveMessage(true, "b", lRaceAgain);
			Assert.True(mGame == null);
		}
		// A new GameManager exists after the reload.
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameManager>());
	}
}

/// <summary>
/// The two-player race from the menu's search: GameLoader's game services pair the player with the
/// test's opponent, and the race scene holds the lobby.
/// </summary>
public class MultiJoinTests : MenuTest
{
	private MenuManager mMenu;
	private readonly GameServices mServices;

	public MultiJoinTests()
	{
		GameScenario.Instance.TrafficDensity = 0f;
		foreach (string lName in TrafficTests.Models)
			EngineHost.RegisterPrefab(lName, TrafficTests.Car);
		// Highway is built by RaceTest.BuildRace(1, 2000). The Menu builder fills MenuManager and
		// its MenuGameServices, then wakes the menu.
		EngineHost.RegisterScene("Highway", 2, () => RaceTest.BuildRace(1, 2000f));
		EngineHost.RegisterScene("Menu", 1, () =>
		{
			mMenu = Asleep<MenuManager>("Menu");
			mMenu.gameObject.AddComponent<MenuGameServices>();
			Wake(Filled(mMenu));
			Filled(mMenu.GetComponent<MenuGameServices>());
		});
		Make<GameLoader>("Loader");
		// Two frames let GameLoader bring up the menu. The game services it created are then read
		// from NetworkUtils.Rtm.
		EngineHost.Steps(2);
		mServices = (GameServices)NetworkUtils.Rtm;
		mServices.Opponent = new RtmParticipant("p1", "Rival");
		// The multiplayer button starts the search that both tests follow.
		mMenu.OnMultiplayerButtonClicked();
	}

	private void Receive(Message aMessage)
	{
		mServices.ReceiveMessage(true, "p1", RtmDataManipulator.SerializeMessage(aMessage, 0));
	}

	[Fact]
	public void TheSearchSignsInPairsAndOpensTheLobbyWithTheRaceHeld()
	{
		Assert.True(mServices.IsAuthenticated());
		Assert.True(mMenu.MultiplayerSearchPanel.activeSelf);
		byte lView = 0;
		// The search sends VersionInfo and then RoomSetup. The player's own seed is read from the
		// second message.
		Assert.Equal(new byte[] { VersionInfo.MESSAGEID, RoomSetup.MESSAGEID }, mServices.SentMessages.ConvertAll(m => m[0]));
		RoomSetup lOurs = (RoomSetup)RtmDataManipulator.DeserializeMessage(mServices.SentMessages[1], ref lView);

		Receive(new VersionInfo { Version = MenuGameServices.MultiplayerVersion });
		Receive(new RoomSetup { RandomSeed = 5, MultiplayerRaceWins = 3 });
		// With matching versions, six frames load Highway in multiplayer mode.
		EngineHost.Steps(6);
		Assert.Equal("Highway", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(GameScenario.EModeType.eMULTIPLAYER, GameScenario.Instance.ModeType);
		// The race seed is the sum of both players' seeds.
		Assert.Equal(lOurs.RandomSeed + 5, GameScenario.Instance.MultiplayerSeed);
		GameManager lGame = UnityEngine.Object.FindObjectOfType<GameManager>();
		UIMultiplayerStartMenu lLobby = lGame.UIManager.MultiplayerStartMenu;
		Assert.True(lLobby.MainWidget.gameObject.activeSelf);
		Assert.Equal("Rival", lLobby.OpponentLabel.text);
		Assert.Equal("3", lLobby.OpponentMultiplayerRaceWins.text);
		Assert.Same(lGame.OpponentVehicle, VehicleManager.OpponontVehicleController);

		// With no ready message from the opponent the race never starts. The player becomes ready
		// on his own after the timeout and sends a ReadyInfo.
		EngineHost.RunFor(7f);
		Assert.Equal(0f, lGame.RaceTime);
		Assert.Equal(LocalizedStringBuilder.Instance.Ready(), lLobby.PlayerReadyLabel.text);
		Assert.Contains(mServices.SentMessages, m => m[0] == ReadyInfo.MESSAGEID);
	}

	[Fact]
	public void AnotherVersionCancelsTheSearch()
	{
		// A different version ends the search even after a RoomSetup: the panel closes, the menu
		// scene stays and the mode stays endless.
		Receive(new VersionInfo { Version = MenuGameServices.MultiplayerVersion + 1 });
		Receive(new RoomSetup { RandomSeed = 5 });
		EngineHost.Steps(6);
		Assert.False(mMenu.MultiplayerSearchPanel.activeSelf);
		Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(GameScenario.EModeType.eENDLESS, GameScenario.Instance.ModeType);
	}
}
