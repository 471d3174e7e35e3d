using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

	private static MenuManager mMenu;
	private static UILabel[] mMenuLabels;
	private static UILabel mLoading;
	private static UIEventForwarder mHud;
	private static UILabel[] mHudLabels;
	private static UILabel mPaused;
	private static UIGameOverManager mOver;

	public static void Main()
	{
		EngineHost.RegisterScene("Entrence", 0, () => new GameObject("Loader").AddComponent<GameLoader>());
		EngineHost.RegisterScene("Menu", 1, BuildMenu);
		EngineHost.RegisterScene(DRAVATROSingletone<GameScenario>.Instance.Level, 2, BuildRace);
		foreach (string lModel in mModels)
		{
			EngineHost.RegisterPrefab(lModel, BuildTrafficCar);
		}

		SceneManager.LoadScene("Entrence");
		EngineHost.Steps(2);
		Print("menu", mMenuLabels);

		// The player's save: cash from earlier races, enough for the desert track, not the city.
		DRAVATROSingletone<PlayerData>.Instance.Cash = 60000;
		mMenu.SendMessage("OnPurchaseCityClicked");
		Print("buy city", mMenu.NotEnoughCashMenu.Title);
		mMenu.SendMessage("OnPurchaseDesertClicked");
		Print("buy desert", mMenu.CashLabel);

		mMenu.LoadGame();
		while (mMenu != null)
		{
			EngineHost.Step();
			if (mMenu != null)
			{
				Print("loading", mLoading);
			}
		}
		EngineHost.Step();
		Print("race " + SceneManager.GetActiveScene().name, mHudLabels);
		mHud.OnThrottlePressed();
		for (int i = 1; i <= 6; i++)
		{
			EngineHost.RunFor(1f);
			Print("throttle " + i + " s", mHudLabels);
		}

		mHud.OnPauseButtonClicked();
		EngineHost.RunFor(1f);
		Print("paused 1 s", mHudLabels.Append(mPaused).ToArray());
		mHud.OnPauseContinueButtonClicked();

		Transform lCar = UnityEngine.Object.FindObjectOfType<PlayerVehicleController>().transform;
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
				Console.WriteLine("{0,-16} cars ahead: {1}", "", UnityEngine.Object.FindObjectsOfType<AIVehicle>().Count(c => c.transform.position.z > lCar.position.z));
			}
		}
		if (mOver.GameOverLabel.text == string.Empty)
		{
			mHud.OnPauseButtonClicked();
			mHud.OnPauseMenuButtonClicked();
		}
		else
		{
			EngineHost.RunFor(4f);
			Print("race over", mHudLabels);
			Print("game over", mOver.GameOverLabel, mOver.DistanceMeterLabel, mOver.SpeedingMeterLabel, mOver.CloseOvertakeLabel, mOver.OppositeLineLabel);
			Print("game over money", mOver.DistanceMeterMoneyLabel, mOver.SpeedingMeterMoneyLabel, mOver.CloseOvertakeMoneyLabel, mOver.TotalMoneyEarnedLabel, mOver.ScoreLabel, mOver.LevelLabel);
			mHud.OnGameOverMainMenuButtonClicked();
		}
		EngineHost.Step();
		Print("back in the " + SceneManager.GetActiveScene().name, mMenuLabels);
	}

	// Up to z 2.5 km, past the end of the scene's road pieces at 1.8 km, the player steers round
	// the traffic: into the lane beside or its own with the most room ahead (its own by 20 m more),
	// a turn button held until half way there, the brake held while the room there is short. Then
	// it lets go.
	private static void Steer(Transform aCar)
	{
		AIVehicle[] lCars = UnityEngine.Object.FindObjectsOfType<AIVehicle>();
		float lX = aCar.position.x;
		bool lSteer = aCar.position.z < 2500f;
		Func<float, float> lRoom = x => lCars.Where(c => Mathf.Abs(c.transform.position.x - x) < 2.5f && c.transform.position.z > aCar.position.z - 6f)
			.Select(c => c.transform.position.z - aCar.position.z).DefaultIfEmpty(1000f).Min();
		float lLane = Config.Game.Lines.Where(x => Mathf.Abs(x - lX) < 5f).OrderByDescending(x => lRoom(x) + (Mathf.Abs(x - lX) < 1.8f ? 20f : 0f)).First();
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
		Console.WriteLine("{0,-16} {1}", aStep, string.Join("  ", aLabels.Select(l => l.name + ": " + l.text.Replace("\n", " "))));
	}

	private static T Asleep<T>(string aName, Transform aParent = null) where T : Component
	{
		GameObject lObject = new GameObject(aName);
		lObject.SetActive(false);
		lObject.transform.SetParent(aParent, false);
		return lObject.AddComponent<T>();
	}

	private static T Wake<T>(T aComponent) where T : Component
	{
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
		lElement.ID = aId;
		lElement.Label = lElement.gameObject.AddComponent<UILabel>();
		return Wake(lElement).Label;
	}

	// A label bound by OutputNode to a channel the game feeds.
	private static UILabel Bound(string aName, OutputManager.EOutputChannel aChannel, string aFormat, string aPrefix = "")
	{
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
		foreach (FieldInfo lField in typeof(T).GetFields().Where(f => f.GetValue(lScreen) == null))
		{
			Type lType = lField.FieldType.IsArray ? lField.FieldType.GetElementType() : lField.FieldType;
			if (!typeof(Component).IsAssignableFrom(lType))
			{
				continue;
			}
			Array lItems = Array.CreateInstance(lType, lField.FieldType.IsArray ? 2 : 1);
			for (int i = 0; i < lItems.Length; i++)
			{
				GameObject lChild = new GameObject(lField.Name);
				lChild.transform.SetParent(lScreen.transform, false);
				lItems.SetValue(lType == typeof(Transform) ? lChild.transform : lChild.AddComponent(lType), i);
			}
			lField.SetValue(lScreen, lField.FieldType.IsArray ? lItems : lItems.GetValue(0));
		}
		return lScreen;
	}

	private static void BuildMenu()
	{
		SoundController lSound = new GameObject("Sound").AddComponent<SoundController>();
		lSound.MenuBackGroundMusic = lSound.gameObject.AddComponent<AudioSource>();
		lSound.ButtonSoundEffect = lSound.gameObject.AddComponent<AudioSource>();
		lSound.CashRegisterSound = lSound.gameObject.AddComponent<AudioSource>();
		lSound.CashSound = lSound.gameObject.AddComponent<AudioSource>();

		mMenu = Asleep<MenuManager>("Menu");
		MenuPurchaseManager lPurchase = mMenu.gameObject.AddComponent<MenuPurchaseManager>();
		MenuGameServices lServices = mMenu.gameObject.AddComponent<MenuGameServices>();
		mMenu.SoundController = lPurchase.SoundController = lServices.SoundController = lSound.transform;
		mMenu.CashLabel = Label("Cash");
		lServices.LogInLabel = Label("LogIn");
		mMenu.TrackLocks = Enumerable.Range(0, 8).Select(i => new GameObject("TrackLock" + i)).ToArray();
		mMenu.NotEnoughCashMenu = Filled<NotEnoughCashMenu>();
		mMenu.LoadingScene = Asleep<UILoadingScene>("Loading");
		mMenu.LoadingScene.RootWidget = Wake(Asleep<UIWidget>("LoadingRoot"));
		Wake(mMenu.LoadingScene);
		Wake(mMenu);
		mLoading = Bound("LoadingPercent", OutputManager.EOutputChannel.TWENTY, "0", " %");
		mMenuLabels = new[] { Localized("Track", 10), Localized("Highway", 18), Localized("Purchase", 7), lServices.LogInLabel };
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
		lCar.transform.position = new Vector3(Config.Game.Lines[2], 0f, 0f);
		lCar.GetComponent<PlayerVehicleSetup>().Plates = new[] { Part(lCar, "Plate", 0f, 0.4f, -2.2f).gameObject.AddComponent<UILabel>() };
		lCar.MainCollider = lCar.gameObject.AddComponent<BoxCollider>();
		lCar.MainCollider.size = new Vector3(2f, 1.5f, 4.5f);
		lCar.MainCollider.isTrigger = true;
		lCar.DriverTransform = Part(lCar, "Driver", -0.4f, 1.1f, 0f);
		lCar.HoodTransform = Part(lCar, "Hood", 0f, 1.2f, 1.5f);
		lCar.BackTransform = Part(lCar, "Back", 0f, 1f, -2f);
		lCar.TopCamTransform = Part(lCar, "TopCam", 0f, 0f, 0f);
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
		mPaused = Localized("PauseTitle", 6, lUI.PauseMenu.transform);
		lUI.PauseMenu.gameObject.SetActive(false);
		mOver = lUI.GameOverManager = Filled<UIGameOverManager>();
		(mOver.GameOverTypeWriterEffect = mOver.GameOverLabel.gameObject.AddComponent<TypewriterEffect>()).enabled = false;
		foreach (UIWidget lGroup in new UIWidget[] { mOver.MoneyGroup, mOver.MainButtonGroup, mOver.ScoreLevelGroup, mOver.GameOverWatchVideoButton,
			mOver.GameOverLabel, mOver.MultiplayerWidget, mOver.BonusLabel1, mOver.BonusLabel2, mOver.CashDoublerLabel })
		{
			lGroup.gameObject.SetActive(false);
		}
		Wake(mOver);
		lUI.Overtake = Wake(Filled<UIOvertake>());
		lUI.OvertakeCombo = Wake(Filled<UIOvertakeCombo>());
		lUI.ScoreMultiplied = Wake(Filled<ScoreMultipliedHandler>());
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
	}

	// A plain traffic model: a root on the AI layer with AIVehicle and its main BoxCollider, and
	// the two overtake triggers before and behind it.
	private static GameObject BuildTrafficCar()
	{
		GameObject lRoot = new GameObject("TrafficCar");
		lRoot.layer = Config.Layers.AIVehicleLayer;
		BoxCollider lBody = lRoot.AddComponent<BoxCollider>();
		lBody.size = new Vector3(2f, 1.5f, 4f);
		lBody.center = new Vector3(0f, 0.75f, 0f);
		AIVehicle lCar = lRoot.AddComponent<AIVehicle>();
		lCar.ColliderTransform = lRoot.transform;
		lCar.FrontOvertakeColliderTransform = Part(lRoot.transform, "Overtake", 0f, 0f, 3f);
		lCar.BackOvertakeColliderTransform = Part(lRoot.transform, "Overtake", 0f, 0f, -3f);
		lCar.FrontOvertakeColliderTransform.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		lCar.BackOvertakeColliderTransform.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return lRoot;
	}
}
