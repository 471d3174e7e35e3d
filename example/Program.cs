/*
 * Runs one scripted session of the game through EngineHost. Main maps each scene name and build
 * index to a builder and each traffic model name to BuildTrafficCar, loads "Entrence", then steps
 * frames and calls UI handlers as a player would, printing labels and the save after each stage.
 * The builders create a scene's objects inactive with Asleep, fill their fields, and activate them
 * with Wake, so Awake and OnEnable run with those fields in place. The static fields carry what
 * the builders made to Main and PlayMultiplayer and are replaced each time a scene is built again.
 * Steer is called before every stepped race frame to press and release the HUD buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RtmMessages;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part for one run: it builds the objects each scene would hold, loads "Entrence",
/// steps frames and presses buttons through their handlers as a player would, and prints what the
/// labels show.
/// </summary>
public static class Program
{
	// The 23 traffic models VehicleManager loads by name.
	private static readonly string[] mModels = { "DAF_XF_2013", "Renault_Magnum_2011", "MB_Unimog_U5023_2013", "Setra_S411_HD_2009",
		"Nissan_Atleon_2004", "BMW_3_ActiveHybrid_2013", "Hyundai_I20", "Renault_Clio_2013", "Honda_CRV_2013", "Hyundai_Santa_Fe_2013",
		"Mazda_2_2011", "Peugeot_301_2013", "Range_Rover_2012", "Skoda_Octavia_Combi_2013", "VW_Golf_VII_2013", "Ford_Focus_ST_Wagon_2012",
		"VW_T5_Multivan_2011", "MB_S600_Guard_Pullman_2010", "Kia_Picanto_2017", "2013_Isuzu_DMax", "Volvo_V60_2015", "VW_CC_2013",
		"Audi_S7_Sportback_2013" };

	/// <summary>
	/// BuildMenu sets this each time the menu scene is built. After that scene is unloaded, Unity's
	/// overloaded equality makes the destroyed object compare equal to null, which is how the loops
	/// in Main and PlayMultiplayer tell that the next scene has taken over.
	/// </summary>
	private static MenuManager mMenu;
	private static UILabel[] mMenuLabels;
	/// <summary>
	/// BuildMenu creates this label and it goes away with the menu scene, so it is read only while
	/// mMenu still exists.
	/// </summary>
	private static UILabel mLoading;
	/// <summary>
	/// BuildRace sets mHud, mHudLabels, mPaused and mOver each time a race scene is built.
	/// </summary>
	private static UIEventForwarder mHud;
	private static UILabel[] mHudLabels;
	private static UILabel mPaused;
	private static UIGameOverManager mOver;
	/// <summary>
	/// BuildRace sets this only for a multiplayer scenario, and only PlayMultiplayer reads it.
	/// </summary>
	private static UIMultiplayerStartMenu mLobby;

	/// <summary>
	/// With "multiplayer" it plays a two-player race instead, as the other player's side too.
	/// </summary>
	public static void Main(string[] aArgs)
	{
		// The build indices given here are what SceneManager reports, so Entrence and Menu, at 0
		// and 1, are among the scenes GameUtils.IsGarageScene counts. The Entrence scene holds
		// nothing but a GameLoader.
		EngineHost.RegisterScene("Entrence", 0, () => new GameObject("Loader").AddComponent<GameLoader>());
		EngineHost.RegisterScene("Menu", 1, BuildMenu);
		// Both race scenes get the same builder, and the level chosen in the menu decides which
		// one loads.
		EngineHost.RegisterScene("Highway", 2, BuildRace);
		EngineHost.RegisterScene("Desert", 3, BuildRace);
		foreach (string lModel in mModels)
		{
			EngineHost.RegisterPrefab(lModel, BuildTrafficCar);
		}

		// This is checked before anything loads: PlayerPrefs.GetString gives an empty string when
		// nothing is stored under the key, so an empty result means no save exists yet.
		bool lNewPlayer = PlayerPrefs.GetString(PlayerData.SaveKey) == string.Empty;
		SceneManager.LoadScene("Entrence");
		// Print reads mMenuLabels right after this, so these two frames must bring in the menu
		// scene and run BuildMenu.
		EngineHost.Steps(2);
		Print("menu", mMenuLabels);
		PrintSave(lNewPlayer ? "new player" : "saved player");
		if (aArgs.Contains("multiplayer"))
		{
			PlayMultiplayer();
			return;
		}

		// With no save yet, the player starts with cash from earlier races, enough for the desert
		// track, not the city; a later run goes on with what the save holds.
		if (lNewPlayer)
		{
			// With Config.Game.Prices, 60000 is short of CityTrackPrice 100000 but covers
			// DesertTrackPrice 50000. So the first purchase prints the NotEnoughCashMenu title,
			// and the second prints the cash label after the desert purchase.
			DRAVATROSingletone<PlayerData>.Instance.Cash = 60000;
			// SendMessage reaches a method of that name on any component of the menu's GameObject,
			// whatever its access, and MenuPurchaseManager is one of those components.
			mMenu.SendMessage("OnPurchaseCityClicked");
			Print("buy city", mMenu.NotEnoughCashMenu.Title);
			mMenu.SendMessage("OnPurchaseDesertClicked");
			Print("buy desert", mMenu.CashLabel);
		}
		mMenu.OnDesertClicked();
		Console.WriteLine("{0,-16} {1}", "choose desert", DRAVATROSingletone<GameScenario>.Instance.Level);

		// LoadGame starts the change of scene. Any step may destroy the menu, so mMenu is checked
		// again before mLoading, which goes with it, is printed.
		mMenu.LoadGame();
		while (mMenu != null)
		{
			EngineHost.Step();
			if (mMenu != null)
			{
				Print("loading", mLoading);
			}
		}
		// One more frame lets the race scene built by BuildRace run before its HUD labels are
		// read.
		EngineHost.Step();
		Print("race " + SceneManager.GetActiveScene().name, mHudLabels);
		// The throttle is pressed once and never released here, so it stays held while Steer
		// drives.
		mHud.OnThrottlePressed();
		for (int i = 1; i <= 6; i++)
		{
			EngineHost.RunFor(1f);
			Print("throttle " + i + " s", mHudLabels);
		}

		// The pause title is printed with the HUD while paused, and the race is continued before
		// driving.
		mHud.OnPauseButtonClicked();
		EngineHost.RunFor(1f);
		Print("paused 1 s", mHudLabels.Append(mPaused).ToArray());
		mHud.OnPauseContinueButtonClicked();

		Transform lCar = UnityEngine.Object.FindObjectOfType<PlayerVehicleController>().transform;
		// Each outer pass is 60 stepped frames, printed as one second. The loop ends after 90
		// passes or as soon as the game over label gets text.
		for (int i = 1; i <= 90 && mOver.GameOverLabel.text == string.Empty; i++)
		{
			for (int k = 0; k < 60; k++)
			{
				Steer(lCar);
				EngineHost.Step();
			}
			if (i % 5 == 0)
			{
				Print("drive on " + i + " s", mHudLabels);
				// This counts traffic whose z is greater than the player's, whichever way it
				// drives.
				Console.WriteLine("{0,-16} cars ahead: {1}", "", UnityEngine.Object.FindObjectsOfType<AIVehicle>().Count(c => c.transform.position.z > lCar.position.z));
			}
		}
		// If the game over label is still empty at this point, the race is left through the pause
		// menu's menu button.
		if (mOver.GameOverLabel.text == string.Empty)
		{
			mHud.OnPauseButtonClicked();
			mHud.OnPauseMenuButtonClicked();
		}
		else
		{
			// Four more seconds run before the game over screen's labels are read.
			EngineHost.RunFor(4f);
			Print("race over", mHudLabels);
			Print("game over", mOver.GameOverLabel, mOver.DistanceMeterLabel, mOver.SpeedingMeterLabel, mOver.CloseOvertakeLabel, mOver.OppositeLineLabel);
			Print("game over money", mOver.DistanceMeterMoneyLabel, mOver.SpeedingMeterMoneyLabel, mOver.CloseOvertakeMoneyLabel, mOver.TotalMoneyEarnedLabel, mOver.ScoreLabel, mOver.LevelLabel);
			mHud.OnGameOverMainMenuButtonClicked();
		}
		// One frame brings the menu scene back, so mMenuLabels holds the newly built labels.
		EngineHost.Step();
		Print("back in the " + SceneManager.GetActiveScene().name, mMenuLabels);
		PrintSave("saved");
	}

	// The opponent's side of a two-player race, through the game services stand-in: its participant
	// and its messages go in; ours are read from what the stand-in sent.
	private static void PlayMultiplayer()
	{
		// The cast requires NetworkUtils.Rtm to be a GameServices, which keeps what our side sends
		// and takes incoming messages.
		GameServices lServices = (GameServices)NetworkUtils.Rtm;
		// The id "p1" is the sender that Send gives every message, so the opponent's messages come
		// from this participant.
		lServices.Opponent = new RtmParticipant("p1", "Rival");
		mMenu.OnMultiplayerButtonClicked();
		Print("search", mMenu.MultiplayerSearchLabel);
		// The cast requires our side to have sent its room setup as the second message by the time
		// the search starts.
		RoomSetup lOurs = (RoomSetup)Read(lServices.SentMessages[1]);
		Console.WriteLine("{0,-16} seed: {1}  wins: {2}  driver score: {3}", "our room setup", lOurs.RandomSeed, lOurs.MultiplayerRaceWins, lOurs.DriverScore);
		// The opponent answers with the same version the menu uses, then with its own room setup.
		Send(lServices, new VersionInfo { Version = MenuGameServices.MultiplayerVersion });
		Send(lServices, new RoomSetup { RandomSeed = 7, MultiplayerRaceWins = 4, DriverScore = 1200, VehiclePerformanceIndex = 60 });
		// As in Main, this loop ends when the menu scene is gone.
		while (mMenu != null)
		{
			EngineHost.Step();
		}
		EngineHost.Steps(2);
		Print("lobby " + SceneManager.GetActiveScene().name, mLobby.PlayerLabel, mLobby.OpponentLabel, mLobby.OpponentMultiplayerRaceWins, mLobby.OpponentDriverScore,
			mLobby.PlayerReadyLabel, mLobby.OpponentReadyLabel);
		// The opponent reports ready first, and our press of the ready button then makes both
		// ready.
		Send(lServices, new ReadyInfo { Ready = 1 });
		mLobby.OnReadyButtonClicked();
		Print("both ready", mLobby.PlayerReadyLabel, mLobby.OpponentReadyLabel, mLobby.StartingLabel);
		EngineHost.RunFor(4.5f);
		Print("race", mHudLabels);

		// The opponent drives at 30 m/s in the right lane and tells its finish; the player steers
		// round the traffic to the end.
		mHud.OnThrottlePressed();
		Transform lCar = UnityEngine.Object.FindObjectOfType<PlayerVehicleController>().transform;
		// This runs up to 150 passes of 60 frames each, and ends early once
		// GameOverInfo.isMultiplayerRace turns true.
		for (int i = 1; i <= 150 && !Config.Game.GameOverInfo.isMultiplayerRace; i++)
		{
			for (int k = 0; k < 60; k++)
			{
				Steer(lCar, Config.Game.Multiplayer.RaceDistance);
				EngineHost.Step();
			}
			// The opponent advances 30 m per pass: at pass 133 it is at 3990, and at pass 134 it
			// is at 4020, past RaceDistance 4000. From then on FinishInfo is sent on every pass,
			// with Time equal to the pass number.
			float lZ = 30f * i;
			// Lines[3] is 5.4, the rightmost lane.
			Send(lServices, new PlayerState { PositionX = Config.Game.Lines[3], PositionZ = lZ, SpeedMs = 30f });
			if (lZ >= Config.Game.Multiplayer.RaceDistance)
			{
				Send(lServices, new FinishInfo { Time = i });
			}
			if (i % 10 == 0)
			{
				// This finds the last PlayerState our side sent by matching its first byte to
				// MESSAGEID.
				PlayerState lState = (PlayerState)Read(lServices.SentMessages.Last(m => m[0] == PlayerState.MESSAGEID));
				Console.WriteLine("{0,-16} {1}  our state z: {2:0}  opponent z: {3:0}", "race " + i + " s", string.Join("  ", mHudLabels.Select(l => l.name + ": " + l.text)), lState.PositionZ, lZ);
			}
		}
		EngineHost.RunFor(2f);
		Print("game over", mOver.PlayerNameLabel, mOver.PlayerWinnerLabel, mOver.OpponentNameLabel, mOver.OpponentWinnerLabel, mOver.TotalMoneyEarnedLabel);
		mHud.OnGameOverMainMenuButtonClicked();
		EngineHost.Step();
		Print("back in the " + SceneManager.GetActiveScene().name, mMenuLabels);
	}

	private static void Send(GameServices aServices, Message aMessage)
	{
		// This delivers the message to GameServices as if it had come from participant "p1".
		aServices.ReceiveMessage(true, "p1", RtmDataManipulator.SerializeMessage(aMessage, 0));
	}

	private static Message Read(byte[] aData)
	{
		byte lView = 0;
		return RtmDataManipulator.DeserializeMessage(aData, ref lView);
	}

	private static void PrintSave(string aStep)
	{
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		Console.WriteLine("{0,-16} Cash: {1}  Desert: {2}  Games: {3}", aStep, lPlayer.Cash, lPlayer.DesertTrackEnabled, lPlayer.GameStat.NumberOfGamesPlayed);
	}

	// Up to aUntilZ (2.5 km, past the end of the scene's road pieces at 1.8 km), the player steers
	// round the traffic: into the lane beside or its own with the most room ahead (its own by 20 m more),
	// a turn button held until half way there, the brake held while the room there is short. Then
	// it lets go.
	private static void Steer(Transform aCar, float aUntilZ = 2500f)
	{
		AIVehicle[] lCars = UnityEngine.Object.FindObjectsOfType<AIVehicle>();
		float lX = aCar.position.x;
		bool lSteer = aCar.position.z < aUntilZ;
		// lRoom(x) gives the nearest distance ahead to traffic within 2.5 of x along x. Cars up to
		// 6 m behind the player count as negative room, and the result is 1000 when there are
		// none.
		Func<float, float> lRoom = x => lCars.Where(c => Mathf.Abs(c.transform.position.x - x) < 2.5f && c.transform.position.z > aCar.position.z - 6f)
			.Select(c => c.transform.position.z - aCar.position.z).DefaultIfEmpty(1000f).Min();
		// Only lanes within 5 of the car qualify, which are its own lane and the ones next to it,
		// 3.6 apart. Take a car at 1.8 with traffic 50 m ahead in its lane, 100 m ahead at 5.4 and
		// none at -1.8: the scores are 70, 100 and 1000, so it heads for -1.8. Ties go to the lane
		// that comes first in Lines.
		float lLane = Config.Game.Lines.Where(x => Mathf.Abs(x - lX) < 5f).OrderByDescending(x => lRoom(x) + (Mathf.Abs(x - lX) < 1.8f ? 20f : 0f)).First();
		// Past aUntilZ, lSteer is false, so the brake and both turn buttons are released and the
		// throttle stays as it was.
		if (lSteer && Mathf.Min(lRoom(lLane), lRoom(lX)) < 150f)
		{
			mHud.OnBrakePressed();
		}
		else
		{
			mHud.OnBrakeReleased();
		}
		if (lSteer && lLane - lX > 1.8f)
		{
			mHud.OnTurnRightPressed();
		}
		else if (lSteer && lX - lLane > 1.8f)
		{
			mHud.OnTurnLeftPressed();
		}
		else
		{
			mHud.OnTurnRightReleased();
			mHud.OnTurnLeftReleased();
		}
	}

	private static void Print(string aStep, params UILabel[] aLabels)
	{
		// Newlines are replaced so that each stage prints on one console line.
		Console.WriteLine("{0,-16} {1}", aStep, string.Join("  ", aLabels.Select(l => l.name + ": " + l.text.Replace("\n", " "))));
	}

	private static T Asleep<T>(string aName, Transform aParent = null) where T : Component
	{
		// The object starts inactive, so components added to it do not run Awake or OnEnable until
		// Wake. SetParent with false keeps the local transform values under the new parent.
		GameObject lObject = new GameObject(aName);
		lObject.SetActive(false);
		lObject.transform.SetParent(aParent, false);
		return lObject.AddComponent<T>();
	}

	private static T Wake<T>(T aComponent) where T : Component
	{
		// Activating the object runs the delayed Awake and OnEnable of its components, now with
		// their fields set.
		aComponent.gameObject.SetActive(true);
		return aComponent;
	}

	private static UILabel Label(string aName, Transform aParent = null)
	{
		return Wake(Asleep<UILabel>(aName, aParent));
	}

	// A label that takes its text from its row of the localization tables.
	private static UILabel Localized(string aName, int aId, Transform aParent = null)
	{
		UILocalizationElement lElement = Asleep<UILocalizationElement>(aName, aParent);
		// ID and Label are set while the object is inactive, so they are in place when the element
		// wakes.
		lElement.ID = aId;
		lElement.Label = lElement.gameObject.AddComponent<UILabel>();
		return Wake(lElement).Label;
	}

	// A label bound by OutputNode to a channel the game feeds.
	private static UILabel Bound(string aName, OutputManager.EOutputChannel aChannel, string aFormat, string aPrefix = "")
	{
		// Before waking, the node is set to write its channel's value, formatted with aFormat,
		// into the text property of the UILabel on its own object.
		OutputNode lNode = Asleep<OutputNode>(aName);
		lNode.channel = aChannel;
		lNode.componentName = "UILabel";
		lNode.PropertyName = "text";
		lNode.stringFormat = aFormat;
		lNode.prefix = aPrefix;
		UILabel lLabel = lNode.gameObject.AddComponent<UILabel>();
		Wake(lNode);
		return lLabel;
	}

	// A screen whose widget and label fields each hold a child of their own (two for an array),
	// as the scene sets them before its Awake.
	private static T Filled<T>() where T : Component
	{
		T lScreen = Asleep<T>(typeof(T).Name);
		// This walks the screen's public fields that are still null. Value-type fields never are,
		// so they are skipped.
		foreach (FieldInfo lField in typeof(T).GetFields().Where(f => f.GetValue(lScreen) == null))
		{
			// Fields that hold neither a component nor an array of components are left as they
			// are.
			Type lType = lField.FieldType.IsArray ? lField.FieldType.GetElementType() : lField.FieldType;
			if (!typeof(Component).IsAssignableFrom(lType))
			{
				continue;
			}
			// An array field gets two elements and any other field gets one; each element is a new
			// child named after the field.
			Array lItems = Array.CreateInstance(lType, lField.FieldType.IsArray ? 2 : 1);
			for (int i = 0; i < lItems.Length; i++)
			{
				GameObject lChild = new GameObject(lField.Name);
				lChild.transform.SetParent(lScreen.transform, false);
				// A Transform cannot be added as a component, so a Transform field gets the
				// child's own transform.
				lItems.SetValue(lType == typeof(Transform) ? lChild.transform : lChild.AddComponent(lType), i);
			}
			lField.SetValue(lScreen, lField.FieldType.IsArray ? lItems : lItems.GetValue(0));
		}
		return lScreen;
	}

	private static void BuildMenu()
	{
		// The four audio sources share one object, and MenuManager, MenuPurchaseManager and
		// MenuGameServices all receive its transform.
		SoundController lSound = new GameObject("Sound").AddComponent<SoundController>();
		lSound.MenuBackGroundMusic = lSound.gameObject.AddComponent<AudioSource>();
		lSound.ButtonSoundEffect = lSound.gameObject.AddComponent<AudioSource>();
		lSound.CashRegisterSound = lSound.gameObject.AddComponent<AudioSource>();
		lSound.CashSound = lSound.gameObject.AddComponent<AudioSource>();

		// The menu stays inactive while its fields are filled. The loading screen is woken just
		// before it, so the loading screen's Awake runs before the menu's.
		mMenu = Asleep<MenuManager>("Menu");
		MenuPurchaseManager lPurchase = mMenu.gameObject.AddComponent<MenuPurchaseManager>();
		MenuGameServices lServices = mMenu.gameObject.AddComponent<MenuGameServices>();
		mMenu.SoundController = lPurchase.SoundController = lServices.SoundController = lSound.transform;
		mMenu.CashLabel = Label("Cash");
		mMenu.MultiplayerSearchPanel = new GameObject("MultiplayerSearch");
		mMenu.MultiplayerSearchLabel = Label("Searching", mMenu.MultiplayerSearchPanel.transform);
		mMenu.GoldLabel = Label("Gold");
		mMenu.VehicleNameLabel = Label("Vehicle");
		mMenu.TrafficDensityLabel = Label("TrafficDensity");
		mMenu.TrackPriceLabels = Enumerable.Range(0, 8).Select(i => Label("TrackPrice" + i)).ToArray();
		mMenu.StatePanels = Enumerable.Range(0, 7).Select(i => new GameObject("Panel" + i)).ToArray();
		mMenu.TimeOfDayToggles = Toggles("TimeOfDay", 3);
		mMenu.WayTypeToggles = Toggles("Way", 2);
		mMenu.RaceModeToggles = Toggles("RaceMode", 3);
		mMenu.MultiplayerTypeToggles = Toggles("MultiplayerType", 2);
		mMenu.LevelToggles = Toggles("Level", 3);
		lServices.LogInLabel = Label("LogIn");
		mMenu.TrackLocks = Enumerable.Range(0, 8).Select(i => new GameObject("TrackLock" + i)).ToArray();
		mMenu.NotEnoughCashMenu = Filled<NotEnoughCashMenu>();
		mMenu.LoadingScene = Asleep<UILoadingScene>("Loading");
		mMenu.LoadingScene.RootWidget = Wake(Asleep<UIWidget>("LoadingRoot"));
		Wake(mMenu.LoadingScene);
		Wake(mMenu);
		mLoading = Bound("LoadingPercent", OutputManager.EOutputChannel.TWENTY, "0", " %");
		// These are the labels Print shows for the menu stages.
		mMenuLabels = new[] { Localized("Track", 10), Localized("Highway", 18), Localized("Purchase", 7), lServices.LogInLabel, mMenu.CashLabel, mMenu.GoldLabel,
			mMenu.TrackPriceLabels[0], mMenu.TrafficDensityLabel };
	}

	// A group of the menu's choices, each with its sprite and no widgets to swap.
	private static ToggleOnOff[] Toggles(string aName, int aCount)
	{
		return Enumerable.Range(0, aCount).Select(i =>
		{
			ToggleOnOff lToggle = Asleep<ToggleOnOff>(aName + i);
			lToggle.ToggleSprite = lToggle.gameObject.AddComponent<UISprite>();
			lToggle.DisableList = lToggle.EnableList = new UIWidget[0];
			return Wake(lToggle);
		}).ToArray();
	}

	private static Transform Part(Component aParent, string aName, float aX, float aY, float aZ)
	{
		Transform lPart = new GameObject(aName).transform;
		lPart.SetParent(aParent.transform, false);
		lPart.localPosition = new Vector3(aX, aY, aZ);
		return lPart;
	}

	private static void BuildRace()
	{
		PlayerVehicleController lCar = new GameObject("Car").AddComponent<PlayerVehicleController>();
		// The player starts at x = 1.8, the centre of Lines[2], at z = 0.
		lCar.transform.position = new Vector3(Config.Game.Lines[2], 0f, 0f);
		// GetComponent requires a PlayerVehicleSetup to be on the car already once
		// PlayerVehicleController is added.
		lCar.GetComponent<PlayerVehicleSetup>().Plates = new[] { Part(lCar, "Plate", 0f, 0.4f, -2.2f).gameObject.AddComponent<UILabel>() };
		lCar.MainCollider = lCar.gameObject.AddComponent<BoxCollider>();
		lCar.MainCollider.size = new Vector3(2f, 1.5f, 4.5f);
		lCar.MainCollider.isTrigger = true;
		lCar.DriverTransform = Part(lCar, "Driver", -0.4f, 1.1f, 0f);
		lCar.HoodTransform = Part(lCar, "Hood", 0f, 1.2f, 1.5f);
		lCar.BackTransform = Part(lCar, "Back", 0f, 1f, -2f);
		lCar.TopCamTransform = Part(lCar, "TopCam", 0f, 0f, 0f);
		lCar.LateralRotationPoint = Part(lCar, "Lateral", 0f, 0f, 0f);
		lCar.LongitudalRotationPoint = Part(lCar, "Longitudal", 0f, 0f, 0f);
		lCar.SteeringRotationPoint = Part(lCar, "Steering", 0f, 0f, 0f);
		// The part lists below refer to these three children. The cockpit is in the exterior,
		// interior, all and garage-disable lists.
		GameObject lBody = Part(lCar, "Body", 0f, 0f, 0f).gameObject;
		GameObject lCockpit = Part(lCar, "Cockpit", 0f, 0f, 0f).gameObject;
		GameObject lBonnet = Part(lCar, "Bonnet", 0f, 0f, 0f).gameObject;
		PlayerVehiclePartEnabler lParts = lCar.PartEnabler = lCar.gameObject.AddComponent<PlayerVehiclePartEnabler>();
		lParts.ExterriorList = new List<GameObject> { lBody, lCockpit };
		lParts.InterriorList = new List<GameObject> { lCockpit };
		lParts.HoodList = new List<GameObject> { lBonnet };
		lParts.AllList = new List<GameObject> { lBody, lCockpit, lBonnet };
		lParts.GarageDisableList = new List<GameObject> { lCockpit };
		lParts.MultiplayerList = new List<GameObject>();

		CameraController lCamera = new GameObject("Camera", typeof(Camera)).AddComponent<CameraController>();
		lCamera.LensFlare = new GameObject("Flare").transform;
		lCamera.AudioListnerObject = new GameObject("Listener").transform;
		// The lighting: six slots, two for each time of day; no materials to tint.
		TimeOfDayManager lDay = Asleep<TimeOfDayManager>("TimeOfDay");
		foreach (FieldInfo lField in typeof(TimeOfDayManager).GetFields().Where(f => f.FieldType.IsArray))
		{
			lField.SetValue(lDay, Array.CreateInstance(lField.FieldType.GetElementType(), lField.Name == "Materials" || lField.Name == "DayNightChangeShaders" ? 0 : 6));
		}
		lDay.Sun = lDay.gameObject.AddComponent<Light>();
		lDay.LensFlare = lDay.gameObject.AddComponent<LensFlare>();
		Wake(lDay);
		// Five 400 m road pieces are placed with origins 400 m apart along z, from 0 to 1600.
		for (int i = 0; i < 5; i++)
		{
			RoadInfo lRoad = Asleep<RoadInfo>("Road" + i);
			lRoad.Length = 400f;
			lRoad.transform.position = new Vector3(0f, 0f, 400f * i);
			Wake(lRoad);
		}

		new GameObject("UI Root", typeof(UIRoot), typeof(UIRootUtils));
		mHudLabels = new[] { Bound("Speed", GameManager.SpeedChannel, "0", " km/h"), Bound("Gear", GameManager.GearChannel, "0"),
			Bound("Distance", GameManager.DistanceChannel, "0.00", " km"), Bound("Score", GameManager.ScoreChannel, "0") };
		UIManager lUI = new GameObject("UI").AddComponent<UIManager>();
		lUI.PauseMenu = new GameObject("Pause").AddComponent<UIWidget>();
		// The title is woken under the pause widget while the widget is still active, and only
		// then is the pause menu hidden.
		mPaused = Localized("PauseTitle", 6, lUI.PauseMenu.transform);
		lUI.PauseMenu.gameObject.SetActive(false);
		mOver = lUI.GameOverManager = Filled<UIGameOverManager>();
		(mOver.GameOverTypeWriterEffect = mOver.GameOverLabel.gameObject.AddComponent<TypewriterEffect>()).enabled = false;
		// The typewriter goes on the label Filled created and starts disabled. Each listed group
		// is hidden before the screen wakes, so the game over screen starts out of view.
		foreach (UIWidget lGroup in new UIWidget[] { mOver.MoneyGroup, mOver.MainButtonGroup, mOver.ScoreLevelGroup, mOver.GameOverWatchVideoButton,
			mOver.GameOverLabel, mOver.MultiplayerWidget, mOver.BonusLabel1, mOver.BonusLabel2, mOver.CashDoublerLabel })
		{
			lGroup.gameObject.SetActive(false);
		}
		Wake(mOver);
		lUI.Overtake = Wake(Filled<UIOvertake>());
		lUI.OvertakeCombo = Wake(Filled<UIOvertakeCombo>());
		lUI.ScoreMultiplied = Wake(Filled<ScoreMultipliedHandler>());
		// The nitro widget is hidden before its screen wakes.
		lUI.BuyNitro = Filled<UIBuyNitro>();
		lUI.BuyNitro.BuyNitroWidget.gameObject.SetActive(false);
		Wake(lUI.BuyNitro);
		mHud = new GameObject("HUD").AddComponent<UIEventForwarder>();
		mHud.UIManager = lUI;

		GameManager lGame = new GameObject("Game").AddComponent<GameManager>();
		lGame.PlayerVehicle = lCar;
		lGame.VehicleManager = new GameObject("Traffic").AddComponent<VehicleManager>();
		lGame.CameraController = lCamera;
		lGame.UIManager = lUI;
		// The lobby and the opponent car are built only for a multiplayer scenario; otherwise
		// mLobby is not set here.
		if (DRAVATROSingletone<GameScenario>.Instance.ModeType == GameScenario.EModeType.eMULTIPLAYER)
		{
			mLobby = lUI.MultiplayerStartMenu = Filled<UIMultiplayerStartMenu>();
			mLobby.MainWidget.gameObject.SetActive(false);
			Wake(mLobby);
			OpponentVehicleController lOpponent = Asleep<OpponentVehicleController>("OpponentCar");
			lOpponent.LateralRotationPoint = Part(lOpponent, "Lateral", 0f, 0f, 0f);
			lOpponent.LongitudalRotationPoint = Part(lOpponent, "Longitudal", 0f, 0f, 0f);
			lOpponent.SteeringRotationPoint = Part(lOpponent, "Steering", 0f, 0f, 0f);
			lGame.OpponentVehicle = Wake(lOpponent);
		}
	}

	// A plain traffic model: a root on the AI layer with AIVehicle and its main BoxCollider, and
	// the two overtake triggers before and behind it.
	private static GameObject BuildTrafficCar()
	{
		GameObject lRoot = new GameObject("TrafficCar");
		// The AI layer lets AIVehicle's raycasts, which use Config.Layers.AIVehicleLayerMask, hit
		// this car.
		lRoot.layer = Config.Layers.AIVehicleLayer;
		BoxCollider lBody = lRoot.AddComponent<BoxCollider>();
		lBody.size = new Vector3(2f, 1.5f, 4f);
		lBody.center = new Vector3(0f, 0.75f, 0f);
		// The root is active, so AIVehicle's Awake runs as it is added, while ColliderTransform is
		// still unset. Awake then finds the root's BoxCollider through GetComponentInChildren and
		// takes mLength as 4 m at unit scale. Its OnEnable returns early because Manager is not
		// set yet.
		AIVehicle lCar = lRoot.AddComponent<AIVehicle>();
		lCar.ColliderTransform = lRoot.transform;
		// The two overtake triggers sit 3 m ahead of and behind the car's origin, each with a
		// BoxCollider of default size.
		lCar.FrontOvertakeColliderTransform = Part(lRoot.transform, "Overtake", 0f, 0f, 3f);
		lCar.BackOvertakeColliderTransform = Part(lRoot.transform, "Overtake", 0f, 0f, -3f);
		lCar.FrontOvertakeColliderTransform.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		lCar.BackOvertakeColliderTransform.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return lRoot;
	}
}
