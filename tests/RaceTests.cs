using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers of the race tests: a car that only reports figures, and the console's output.
/// </summary>
public abstract class RaceTest : WorldTest
{
	public class FigureCar : DispatchProxy
	{
		public float Speed;
		public int Meters;

		protected override object Invoke(MethodInfo aMethod, object[] aArgs)
		{
			if (aMethod.Name == "GetSpeed")
				return Speed;
			if (aMethod.Name == "GetDistanceMeters")
				return Meters;
			return aMethod.ReturnType.IsValueType && aMethod.ReturnType != typeof(void) ? Activator.CreateInstance(aMethod.ReturnType) : null;
		}
	}

	protected static IVehicleControlInterface Figures(float aSpeed, int aMeters)
	{
		IVehicleControlInterface lCar = DispatchProxy.Create<IVehicleControlInterface, FigureCar>();
		((FigureCar)(object)lCar).Speed = aSpeed;
		((FigureCar)(object)lCar).Meters = aMeters;
		return lCar;
	}

	protected GameManager mGame;
	protected PlayerVehicleController mCar;
	protected UIEventForwarder mHud;
	protected UILabel mSpeedLabel;

	/// <summary>
	/// Loads the race scene "Highway" (build index 2), with "Menu" beside it, and runs its first
	/// frame: the player's car as tests/VehicleTests.cs builds it at x 1.8, the traffic's models
	/// of tests/TrafficTests.cs on a road of aPieces with no traffic of their own, the front one
	/// built first, the camera, the HUD (a label bound to the speed channel) and its screens as the
	/// scene holds them, hidden.
	/// </summary>
	protected void Race(int aPieces = 1, float aLength = 2000f)
	{
		GameScenario.Instance.Level = "Highway";
		GameScenario.Instance.TrafficDensity = 0f;
		foreach (string lName in TrafficTests.Models)
			EngineHost.RegisterPrefab(lName, TrafficTests.Car);
		EngineHost.RegisterScene("Menu", 1, () => { });
		EngineHost.RegisterScene("Highway", 2, () => BuildRace(aPieces, aLength));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Highway");
		EngineHost.Step();
		mGame = UnityEngine.Object.FindObjectOfType<GameManager>();
		mCar = mGame.PlayerVehicle;
		mHud = Make<UIEventForwarder>("HUD");
		mHud.UIManager = mGame.UIManager;
		mSpeedLabel = UnityEngine.Object.FindObjectOfType<OutputNode>().GetComponent<UILabel>();
	}

	/// <summary>
	/// A two-player race's scene also holds the lobby, hidden, and the opponent's car.
	/// </summary>
	public static void BuildRace(int aPieces, float aLength)
	{
		PlayerVehicleController lCar = Make<PlayerVehicleController>("Car");
		lCar.transform.position = new Vector3(1.8f, 0f, 0f);
		lCar.GetComponent<PlayerVehicleSetup>().Plates = new[] { Make<UILabel>("Plate") };
		lCar.MainCollider = lCar.gameObject.AddComponent<BoxCollider>();
		lCar.MainCollider.size = new Vector3(2f, 1.5f, 4.5f);
		lCar.MainCollider.isTrigger = true;
		lCar.DriverTransform = lCar.HoodTransform = lCar.BackTransform = lCar.TopCamTransform = lCar.transform;
		lCar.LateralRotationPoint = lCar.LongitudalRotationPoint = lCar.SteeringRotationPoint = new GameObject("Body").transform;
		CameraController lCamera = new GameObject("Camera", typeof(Camera)).AddComponent<CameraController>();
		lCamera.LensFlare = new GameObject("Flare").transform;
		lCamera.AudioListnerObject = new GameObject("Listener").transform;
		for (int i = 0; i < aPieces; i++)
			Asleep<RoadInfo>("Road", r => r.Length = aLength).transform.position = new Vector3(0f, 0f, aLength * (aPieces - i - 0.5f));
		new GameObject("UI Root", typeof(UIRoot), typeof(UIRootUtils));
		Asleep<OutputNode>("Speed", n => { n.gameObject.AddComponent<UILabel>(); n.componentName = "UILabel"; n.PropertyName = "text"; n.stringFormat = "0"; });

		UIManager lUI = Make<UIManager>("UI");
		lUI.PauseMenu = Make<UIWidget>("Pause");
		UIGameOverManager lOver = lUI.GameOverManager = Filled<UIGameOverManager>();
		(lOver.GameOverTypeWriterEffect = lOver.GameOverLabel.gameObject.AddComponent<TypewriterEffect>()).enabled = false;
		lUI.Overtake = Filled<UIOvertake>();
		lUI.OvertakeCombo = Filled<UIOvertakeCombo>();
		lUI.ScoreMultiplied = Filled<ScoreMultipliedHandler>();
		lUI.BuyNitro = Filled<UIBuyNitro>();
		foreach (string lHidden in "MoneyGroup MainButtonGroup ScoreLevelGroup GameOverWatchVideoButton GameOverLabel MultiplayerWidget BonusLabel1 BonusLabel2 CashDoublerLabel".Split(' '))
			((Component)typeof(UIGameOverManager).GetField(lHidden).GetValue(lOver)).gameObject.SetActive(false);
		lUI.BuyNitro.BuyNitroWidget.gameObject.SetActive(false);
		lUI.PauseMenu.gameObject.SetActive(false);

		GameManager lGame = Make<GameManager>("Game");
		lGame.PlayerVehicle = lCar;
		lGame.VehicleManager = Make<VehicleManager>("Traffic");
		lGame.CameraController = lCamera;
		lGame.UIManager = lUI;
		if (GameScenario.Instance.ModeType == GameScenario.EModeType.eMULTIPLAYER)
		{
			lUI.MultiplayerStartMenu = Filled<UIMultiplayerStartMenu>();
			lUI.MultiplayerStartMenu.MainWidget.gameObject.SetActive(false);
			lGame.OpponentVehicle = Asleep<OpponentVehicleController>("Opponent", o => o.LateralRotationPoint = o.LongitudalRotationPoint = o.SteeringRotationPoint = o.transform);
		}
	}

	protected static T Asleep<T>(string aName, Action<T> aSetup) where T : Component
	{
		GameObject lObject = new GameObject(aName);
		lObject.SetActive(false);
		T lComponent = lObject.AddComponent<T>();
		aSetup(lComponent);
		lObject.SetActive(true);
		return lComponent;
	}

	/// <summary>
	/// A screen whose widget, tween and label fields each hold a child (two for an array), as
	/// the scene sets them before its Awake.
	/// </summary>
	private static T Filled<T>() where T : Component
	{
		return Asleep<T>(typeof(T).Name, c =>
		{
			foreach (FieldInfo lField in typeof(T).GetFields())
			{
				Type lType = lField.FieldType.IsArray ? lField.FieldType.GetElementType() : lField.FieldType;
				if (!typeof(Component).IsAssignableFrom(lType))
					continue;
				Array lItems = Array.CreateInstance(lType, 2);
				for (int i = 0; i < 2; i++)
				{
					GameObject lChild = new GameObject(lField.Name);
					lChild.transform.SetParent(c.transform, false);
					lItems.SetValue(lChild.AddComponent(lType), i);
				}
				lField.SetValue(c, lField.FieldType.IsArray ? lItems : lItems.GetValue(0));
			}
		});
	}

	/// <summary>
	/// A standing traffic car of the race's pool at (aX, aZ), its overtake triggers as wide as the
	/// road.
	/// </summary>
	protected static AIVehicle Standing(float aX, float aZ)
	{
		VehicleManager lTraffic = UnityEngine.Object.FindObjectOfType<VehicleManager>();
		lTraffic.CreateVehicle(UnityEngine.Object.FindObjectOfType<RoadInfo>(), 1, false);
		AIVehicle lCar = Array.Find(UnityEngine.Object.FindObjectsOfType<AIVehicle>(), c => c.enabled);
		lCar.enabled = false;
		lCar.transform.position = new Vector3(aX, 0f, aZ);
		lCar.FrontOvertakeColliderTransform.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 1f);
		lCar.BackOvertakeColliderTransform.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 1f);
		return lCar;
	}

	protected static string Output(Action aAction)
	{
		StringWriter lOut = new StringWriter();
		TextWriter lOld = Console.Out;
		Console.SetOut(lOut);
		try
		{
			aAction();
		}
		finally
		{
			Console.SetOut(lOld);
		}
		return lOut.ToString();
	}
}

/// <summary>
/// The endless race's road goes on with its pieces, each moved to the front with new traffic.
/// </summary>
public class RaceRoadTests : RaceTest
{
	[Fact]
	public void PassedPiecesMoveToTheFrontWithTrafficPlacedAgain()
	{
		Race(3, 400f);
		RoadInfo[] lRoads = UnityEngine.Object.FindObjectsOfType<RoadInfo>();
		// A car placed on the back piece that has driven on ahead of the player, held there; the
		// pieces moved get traffic, which the car drives through.
		AIVehicle lHeld = Standing(-5.4f, 2100f);
		lHeld.mCurrentRoad = lRoads.OrderBy(r => r.transform.position.z).First();
		GameScenario.Instance.TrafficDensity = 6f;
		mCar.MainCollider.enabled = false;
		mHud.OnThrottlePressed();
		EngineHost.RunFor(38f);
		float lZ = mCar.transform.position.z;
		Assert.Equal(new[] { 1400f, 1800f, 2200f }, lRoads.Select(r => r.transform.position.z).OrderBy(z => z));
		Assert.Contains(lRoads, r => Math.Abs(r.transform.position.z - lZ) < r.Length / 2f);
		Assert.True(lHeld.gameObject.activeSelf);
		Assert.Equal(2100f, lHeld.transform.position.z);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<AIVehicle>(), c => c.transform.position.z > lZ);
	}
}

/// <summary>
/// Achievements: DRAVATROAchievementManager's ticks unlock them by speed and distance, report them
/// to the game services and play the sound; none with achievements off.
/// </summary>
public class RaceAchievementTests : RaceTest
{
	[Theory]
	[InlineData(true, 210f, 0, GPGSIds.achievement_piece_of_cake)]
	[InlineData(true, 10f, 10000, GPGSIds.achievement_well_that_was_easy)]
	[InlineData(false, 400f, 200000, null)]
	public void FiguresReachingAThresholdUnlockItsAchievement(bool aEnabled, float aSpeed, int aMeters, string aId)
	{
		GameServices lServices = new GameServices();
		NetworkUtils.Rtm = lServices;
		SoundController lSound = Make<SoundController>("Sound");
		lSound.AchievementSound = lSound.gameObject.AddComponent<AudioSource>();
		EngineHost.Step();
		Config.Game.AchievementEnabled = aEnabled;
		try
		{
			DRAVATROSingleManager<DRAVATROAchievementManager>.Instance.Run(null, Figures(aSpeed, aMeters));
			EngineHost.RunFor(1f);
		}
		finally
		{
			Config.Game.AchievementEnabled = true;
		}
		// One unlock a tick: the next threshold up is not reached.
		Assert.Equal(aId == null ? new string[0] : new[] { aId }, lServices.Achievements.Keys);
		Assert.Equal(aEnabled, lSound.AchievementSound.isPlaying);
		if (aId != null)
			Assert.Equal(100f, lServices.Achievements[aId]);
	}
}

/// <summary>
/// The share button: the localized texts and the store link reach the Android bridge.
/// </summary>
public class RaceShareTests : RaceTest
{
	[Fact]
	public void ShareSendsTheTextsInThePlayersLanguage()
	{
		PlayerData.Instance.Language = 2;
		string lLog = Output(() => Make<UIEventForwarder>("HUD").OnShareButtonClicked());
		Assert.Contains("com.ari.tool.UnityAndroidTool.share(TEILEN, SCHAU DIR DAS AN!, https://play.google.com/store/apps/details?id=com.sbkgames.RacingLimits)", lLog);
	}
}

/// <summary>
/// The pause menu's buttons through UIEventForwarder: pause, continue, restart, main menu; the
/// engine's sound fades out on pause and back in.
/// </summary>
public class RacePauseTests : RaceTest
{
	[Fact]
	public void PauseHoldsTheRaceContinueResumesRestartAndMenuLoadTheirScenes()
	{
		Race();
		AudioSource lEngine = VehicleTests.Sound(mCar).EngineHighRPMSource;
		mHud.OnThrottlePressed();
		EngineHost.RunFor(1f);
		Assert.True(lEngine.volume > 0.1f);
		mHud.OnPauseButtonClicked();
		float lZ = mCar.transform.position.z;
		EngineHost.RunFor(1f);
		Assert.True(mGame.UIManager.PauseMenu.gameObject.activeSelf);
		Assert.Equal(lZ, mCar.transform.position.z);
		Assert.Equal(0f, lEngine.volume);

		mHud.OnPauseContinueButtonClicked();
		EngineHost.RunFor(0.5f);
		Assert.False(mGame.UIManager.PauseMenu.gameObject.activeSelf);
		Assert.True(lEngine.volume > 0f);
		Assert.True(mCar.transform.position.z > lZ + 1f);
		Assert.InRange(mCar.GetDistanceMeters(), (int)lZ, (int)mCar.transform.position.z);

		mHud.OnPauseRestartButtonClicked();
		Assert.True(mGame == null);
		Assert.Equal("Highway", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameManager>());
		mHud.OnPauseMenuButtonClicked();
		Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}
}

/// <summary>
/// The score: overtakes with their combo and popups, the multiplier, the HUD's bound label.
/// </summary>
public class RaceScoreTests : RaceTest
{
	[Fact]
	public void OvertakesInAComboScoreMoreAndShowTheirPopupsUntilTheComboEnds()
	{
		Race();
		mGame.PointsPerMeter = 0f;
		Standing(-1.8f, 8f);
		Standing(5.4f, 14f);
		mHud.OnThrottlePressed();
		EngineHost.RunFor(2.5f);
		Assert.Equal(2, mCar.GetTotalOvertake());
		Assert.Equal(50 + 100, mGame.Score);
		Assert.Equal(2, mGame.OvertakeCombo);
		Assert.Equal("+100", mGame.UIManager.Overtake.OvertakeLabels[1].text);
		Assert.Equal("2", mGame.UIManager.OvertakeCombo.ComboLabel.text);
		Assert.True(mGame.UIManager.OvertakeCombo.ComboWidget.gameObject.activeSelf);
		EngineHost.RunFor(mGame.ComboTime);
		Assert.Equal(0, mGame.OvertakeCombo);
		Assert.False(mGame.UIManager.OvertakeCombo.ComboWidget.gameObject.activeSelf);
	}

	[Fact]
	public void HighSpeedDoublesThePointsAndShowsTheMultiplier()
	{
		Race();
		mCar.HighSpeedKmh = 0f;
		mHud.OnThrottlePressed();
		EngineHost.RunFor(2f);
		Assert.Equal(2 * mCar.GetDistanceMeters(), mGame.Score);
		Assert.True(mGame.UIManager.ScoreMultiplied.MultiplierWidget1.gameObject.activeSelf);
		Assert.Equal(mCar.GetSpeed(), float.Parse(mSpeedLabel.text), 0);
	}
}

/// <summary>
/// A crash ends the race: the results and their money, the game over screen, the engine's sound
/// faded out, the rewarded video paying once.
/// </summary>
public class RaceGameOverTests : RaceTest
{
	// One overtake, then a crash into a car standing in the lane; the screen has come in.
	private void Crash()
	{
		Race();
		mCar.HighSpeedKmh = 0f;
		Standing(-1.8f, 8f);
		Standing(1.8f, 16f);
		mHud.OnThrottlePressed();
		EngineHost.RunFor(3f);
		Assert.True(mCar.Crashed);
		EngineHost.RunFor(mGame.GameOverFlyDuration + 3f);
	}

	[Fact]
	public void TheResultsPayAtTheRatesAndFillTheScreen()
	{
		PlayerData.Instance.Cash = 1000;
		Crash();
		float lKm = mCar.GetDistanceMeters() / 1000f;
		Assert.Equal(lKm, Config.Game.GameOverInfo.DistanceTraveled);
		Assert.Equal(1, Config.Game.GameOverInfo.CloseOvertakes);
		Assert.Equal(-1f, Config.Game.GameOverInfo.OppositeLineSeconds);
		int lMoney = Mathf.RoundToInt(lKm * 100) + Mathf.RoundToInt(mCar.GetTotalHighSpeedSeconds() * 5) + 20;
		Assert.Equal(lMoney, Config.Game.GameOverInfo.TotalMoney);
		Assert.Equal(lMoney, Config.Game.GameOverInfo.TotalMoneyEarned);
		Assert.Equal(1000 + lMoney, PlayerData.Instance.Cash);
		Assert.Equal(1, PlayerData.Instance.GameStat.NumberOfCrashes);
		Assert.Equal(lKm, PlayerData.Instance.GameStat.TotalDistanceTravelled);
		Assert.True(Config.Game.GameOverInfo.DriverScoreForRace > 0f);

		UIGameOverManager lScreen = mGame.UIManager.GameOverManager;
		Assert.Equal("GAME OVER", lScreen.GameOverLabel.text);
		Assert.Equal(mGame.Score.ToString(), lScreen.ScoreLabel.text);
		Assert.Equal(lMoney.ToString(), lScreen.TotalMoneyEarnedLabel.text);
		Assert.Equal("1", lScreen.CloseOvertakeLabel.text);
		Assert.Equal("--", lScreen.OppositeLineLabel.text);
		Assert.True(lScreen.MainButtonGroup.gameObject.activeSelf && lScreen.HomeButton.gameObject.activeSelf);
		Assert.True(lScreen.GameOverWatchVideoButton.gameObject.activeSelf);
		Assert.Equal(0f, EnvManager.Instance.GetSmoothSoundLevel());
	}

	[Fact]
	public void WhatARaceAPurchaseAndAMusicLevelSaveTheNextStartLoads()
	{
		PlayerData.Instance.Cash = Config.Game.Prices.DesertTrackPrice;
		Crash();
		string[] lSaves = new string[3];
		lSaves[0] = PlayerPrefs.GetString(PlayerData.SaveKey);
		MenuManager lMenu = Make<MenuManager>("Menu");
		lMenu.CashLabel = Make<UILabel>("Cash");
		lMenu.TrackLocks = Array.ConvertAll(new int[8], i => new GameObject("Lock"));
		lMenu.gameObject.AddComponent<MenuPurchaseManager>().OnPurchaseDesertClicked();
		lSaves[1] = PlayerPrefs.GetString(PlayerData.SaveKey);
		Make<SoundController>("Sound").SetMusicLevel(0.25f);
		lSaves[2] = PlayerPrefs.GetString(PlayerData.SaveKey);
		Assert.DoesNotContain(string.Empty, lSaves);
		Assert.Equal(3, lSaves.Distinct().Count());

		string lPlayer = JsonUtility.ToJson(PlayerData.Instance);
		Restart();
		Make<GameLoader>("Loader");
		Assert.Equal(lPlayer, JsonUtility.ToJson(PlayerData.Instance));
		Assert.Equal(Config.Game.GameOverInfo.TotalMoneyEarned, PlayerData.Instance.Cash);
		Assert.True(PlayerData.Instance.DesertTrackEnabled);
		Assert.Equal(0.25f, PlayerData.Instance.MusicLevel);
		Assert.Equal(1, PlayerData.Instance.GameStat.NumberOfGamesPlayed);
	}

	[Fact]
	public void AWatchedVideoDoublesTheEarningsAndHidesItsButton()
	{
		Crash();
		int lEarned = Config.Game.GameOverInfo.TotalMoneyEarned;
		mHud.OnGameOverWatchVideoButtonClicked();
		// A second tap while the button slides away pays nothing more.
		EngineHost.Step();
		mHud.OnGameOverWatchVideoButtonClicked();
		EngineHost.RunFor(2f);
		Assert.Equal(2 * lEarned, PlayerData.Instance.Cash);
		Assert.Equal(2 * lEarned, PlayerData.Instance.GameStat.MoneyEarned);
		UIGameOverManager lScreen = mGame.UIManager.GameOverManager;
		Assert.Equal((2 * lEarned).ToString(), lScreen.TotalMoneyEarnedLabel.text);
		Assert.False(lScreen.GameOverWatchVideoButton.gameObject.activeSelf);
	}

	[Fact]
	public void TheScreenShownAgainEndsItsShowOnce()
	{
		Crash();
		UIGameOverManager lScreen = mGame.UIManager.GameOverManager;
		int lShown = 0;
		for (int i = 1; i <= 2; i++)
		{
			lScreen.Hide(0.2f, 0f);
			EngineHost.RunFor(0.5f);
			lScreen.Show(0.2f, 0.1f, false, true, () => lShown++);
			EngineHost.RunFor(5f);
			Assert.Equal(i, lShown);
		}
		Assert.True(lScreen.MainButtonGroup.gameObject.activeSelf);
	}
}

/// <summary>
/// The game over screen of a multiplayer race: the players, the winner, race again; then hidden.
/// </summary>
public class RaceMultiplayerGameOverTests : RaceTest
{
	[Fact]
	public void TheWinnerGlowsRaceAgainShowsAndHideTakesTheScreenAway()
	{
		Race();
		Config.Game.GameOverInfo.isMultiplayerRace = true;
		Config.Game.GameOverInfo.MultiplayerWin = true;
		Config.Game.GameOverInfo.OpponentName = "Bob";
		UIGameOverManager lScreen = mGame.UIManager.GameOverManager;
		bool lHidden = false;
		try
		{
			lScreen.Show(0.2f, 0.1f, false);
			EngineHost.RunFor(2f);
			Assert.Equal("Bob", lScreen.OpponentNameLabel.text);
			Assert.Equal("WINNER", lScreen.PlayerWinnerLabel.text);
			Assert.True(lScreen.PlayerGlowSprite.gameObject.activeSelf && lScreen.RaceAgainButton.gameObject.activeSelf);
			Assert.False(lScreen.OpponentGlowSprite.gameObject.activeSelf || lScreen.ShareButton.gameObject.activeSelf);
			Assert.True(lScreen.MultiplayerWidget.gameObject.activeSelf && lScreen.MainButtonGroup.gameObject.activeSelf);
			lScreen.Hide(0.2f, 0f, () => lHidden = true);
			EngineHost.RunFor(0.5f);
		}
		finally
		{
			Config.Game.GameOverInfo.isMultiplayerRace = false;
		}
		Assert.True(lHidden);
		Assert.False(lScreen.MultiplayerWidget.gameObject.activeSelf || lScreen.MainButtonGroup.gameObject.activeSelf);
	}
}

/// <summary>
/// With no nitro and the gold for it, the race offers a refill: accepted, or let time out.
/// </summary>
public class RaceBuyNitroTests : RaceTest
{
	[Theory]
	[InlineData(true, 5, 1f)]
	[InlineData(false, 10, 0f)]
	public void TheOfferFillsTheNitroForGoldOrTimesOut(bool aAccept, int aGold, float aNitro)
	{
		PlayerData.Instance.Gold = 10;
		Race();
		UIBuyNitro lOffer = mGame.UIManager.BuyNitro;
		EngineHost.RunFor(0.5f);
		Assert.True(lOffer.IsActive());
		if (aAccept)
			lOffer.OnAcceptButtonClicked();
		EngineHost.RunFor(aAccept ? 0.5f : mGame.BuyNitroTimeOut + 0.5f);
		Assert.False(lOffer.IsActive());
		Assert.Equal(aGold, PlayerData.Instance.Gold);
		Assert.Equal(aNitro, mCar.GetNitroLevel());
		// The nitro running out again offers it again.
		mCar.SetNitroLevel(1f);
		mCar.SetNitroLevel(0f);
		EngineHost.RunFor(0.5f);
		Assert.True(lOffer.IsActive());
	}
}
