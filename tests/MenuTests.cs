/*
 * Menu tests build their scene by hand. Components go on inactive objects so their public fields
 * can be set first, as a loaded scene would have them, and are woken only then so Awake and Start
 * see those values. Wire and Filled fill the remaining empty fields by reflection: Wire with loose
 * widgets, Filled with children of the component, recursing into toggles and the loading screen.
 * Each test class drives one menu through its public handlers and EngineHost frames, then checks
 * labels, active objects and PlayerData. Log captures console output so a test can tell which
 * service screens were opened.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers of the menu tests: objects wired before they wake, as a scene holds them.
/// </summary>
public abstract class MenuTest : WorldTest
{
	// A component on an inactive object, so that its fields can be set before Awake; Wake starts it.
	protected static T Asleep<T>(string aName, Transform aParent = null) where T : Component
	{
		GameObject go = new GameObject(aName);
		go.SetActive(false);
		if (aParent != null)
		{
			// worldPositionStays false keeps the object's local placement under the new parent
			// instead of its world position.
			go.transform.SetParent(aParent, false);
		}
		return go.AddComponent<T>();
	}

	protected static T Wake<T>(T aComponent) where T : Component
	{
		aComponent.gameObject.SetActive(true);
		return aComponent;
	}

	// Gives every public label or widget field still empty a fresh one.
	protected static void Wire(object aTarget)
	{
		// GetFields with no flags returns only public fields, so private ones are never filled. A
		// field that is already set keeps its value.
		foreach (FieldInfo field in aTarget.GetType().GetFields())
		{
			if (typeof(UIWidget).IsAssignableFrom(field.FieldType) && field.GetValue(aTarget) == null)
			{
				// The new widget's object is named after the field and has no parent.
				field.SetValue(aTarget, new GameObject(field.Name).AddComponent(field.FieldType));
			}
		}
	}

	// An asleep component whose empty object and component fields each hold a child of their own
	// (eight for an array), with the toggles and the loading screen filled alike, as the scene sets them before Awake.
	public static T Filled<T>(T aTarget) where T : Component
	{
		foreach (FieldInfo field in aTarget.GetType().GetFields())
		{
			// For an array field the element type decides what is created, and the array gets
			// eight entries.
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			// Abstract types are skipped because AddComponent cannot create them, as are types
			// that are neither GameObject nor Component.
			if (field.GetValue(aTarget) != null || type.IsAbstract || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
			{
				continue;
			}
			Array items = Array.CreateInstance(type, field.FieldType.IsArray ? 8 : 1);
			for (int i = 0; i < items.Length; i++)
			{
				GameObject child = new GameObject(field.Name + i);
				child.transform.SetParent(aTarget.transform, false);
				// A GameObject field takes the child itself and a Transform field takes the
				// child's transform, since every object already has a Transform and cannot take a
				// second one.
				object item = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : child.AddComponent(type);
				// ToggleOnOff and UILoadingScene children are filled in turn so their own fields
				// are ready too. The recursion goes only through those two types.
				items.SetValue(item is ToggleOnOff || item is UILoadingScene ? Filled((Component)item) : item, i);
			}
			// A non-array field takes the single entry created for it.
			field.SetValue(aTarget, field.FieldType.IsArray ? items : items.GetValue(0));
		}
		return aTarget;
	}

	protected static string Log(Action aAction)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Console.Out is restored in finally, so a throwing action does not leave later output
		// captured.
		try
		{
			aAction();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}

public class MenuManagerTest : MenuTest
{
	[Fact]
	public void LoadGameShowsTheProgressOnChannelTwentyAndLoadsTheLevel()
	{
		bool raceBuilt = false;
		// The Desert scene's builder only sets raceBuilt, so the flag shows when the level has
		// actually been loaded.
		EngineHost.RegisterScene("Desert", 3, () => raceBuilt = true);
		DRAVATROSingletone<GameScenario>.Instance.Level = "Desert";
		MenuManager menu = Make<MenuManager>("Menu");
		menu.LoadingScene = Asleep<UILoadingScene>("Loading");
		menu.LoadingScene.RootWidget = Make<UIWidget>("LoadingRoot");
		Wake(menu.LoadingScene);
		OutputNode node = Asleep<OutputNode>("Percent");
		node.gameObject.AddComponent<UILabel>();
		node.channel = OutputManager.EOutputChannel.TWENTY;
		node.componentName = "UILabel";
		node.PropertyName = "text";
		Wake(node);
		// After one frame the loading screen's root is hidden.
		EngineHost.Step();
		Assert.False(menu.LoadingScene.RootWidget.gameObject.activeSelf);

		Action<float> given = null;
		menu.OnLoadGameEvent += aProgress => given = aProgress;
		menu.LoadGame();
		EngineHost.Step();
		// LoadGame hands its listeners the loading screen's own progress action.
		Assert.Same(menu.LoadingScene.LoadingAction, given);
		Assert.True(menu.LoadingScene.RootWidget.gameObject.activeSelf);
		// A progress of 30 reaches the channel-twenty label as 30.00 before the scene is built.
		Assert.Equal("30.00", node.GetComponent<UILabel>().text);
		Assert.False(raceBuilt);

		// Three more frames load the level. By then the menu's object is gone, which Unity's
		// overloaded == reports as null.
		EngineHost.Steps(3);
		Assert.True(raceBuilt);
		Assert.True(menu == null);
	}

	[Fact]
	public void LeavingTheGarageWaitsForItsListenersAndTheStatsScreenFillsItself()
	{
		MenuManager menu = Make<MenuManager>("Menu");
		// The checks below expect eSTATS to show the panel at index 6 and hide the one at index 1.
		menu.StatePanels = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			menu.StatePanels[i] = new GameObject("Panel" + i);
		}
		menu.StatsMenu = Make<StatsMenuManager>("Stats");
		Wire(menu.StatsMenu);
		menu.VehicleNameLabel = Make<UILabel>("Vehicle");
		menu.VehicleLock = new GameObject("Lock");
		menu.SetInitialState(MenuManager.EMenuState.eHOME);
		int entered = 0;
		bool hidden = false;
		Action exit = null;
		menu.OnGarageEnter += () => entered++;
		// The exit handler receives a completion action. The menu leaves the garage only when that
		// action is called.
		menu.OnGarageExit += aDone => exit = aDone;

		menu.OnGarageButtonClicked();
		// With false the lock object shows. The callback is the one the menu calls when it hides
		// the vehicle.
		menu.SetLoadedVehicleInfo("Coupe", false, () => hidden = true);
		Assert.True(menu.IsGarageEnabled());
		Assert.Equal(1, entered);
		Assert.True(menu.VehicleLock.activeSelf);

		DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalOvertakesTaken = 7;
		// Switching to eSTATS while in the garage calls the hide callback but keeps the garage
		// enabled until exit is invoked.
		menu.SetState(MenuManager.EMenuState.eSTATS);
		Assert.True(hidden);
		Assert.True(menu.IsGarageEnabled());
		// Invoking the completion finishes the switch: the stats panel shows and the stats screen
		// fills from PlayerData, here 7 overtakes.
		exit();
		Assert.Equal(MenuManager.EMenuState.eSTATS, menu.MenuState);
		Assert.False(menu.StatePanels[1].activeSelf);
		Assert.True(menu.StatePanels[6].activeSelf);
		Assert.Equal("7", menu.StatsMenu.PointTotalOvertakesValueLabel.text);
	}
}

public class MenuStatsTest : MenuTest
{
	[Theory]
	[InlineData("Level3", "3", 1500)]
	[InlineData("NoSuchStage", "old", 0)]
	public void StatsAndDriverPointsComeFromPlayerData(string aStage, string aLevelText, int aLevelPoints)
	{
		PlayerData player = DRAVATROSingletone<PlayerData>.Instance;
		// With Units 1 the stored distance of 16 is shown as 10.00.
		player.Units = 1;
		player.CurrentCarrierStage = aStage;
		player.MultiplayerRaceWins = 2;
		player.GameStat.TotalDistanceTravelled = 16f;
		player.GameStat.TotalOvertakesTaken = 30;
		player.GameStat.MaxOvertakeCombo = 4;
		// 3725 seconds is 1 h 2 min 5 s, shown as 1:02:05. It also adds 3725 points to the total.
		player.GameStat.ReverseDirTime = 3725f;
		player.GameStat.MoneyEarned = 5000;
		player.GameStat.GoldEarned = 40;
		StatsMenuManager stats = Make<StatsMenuManager>("Stats");
		Wire(stats);
		// A known stage writes its number over "old". An unknown stage leaves "old" and scores 0.
		stats.PointCarrierLevelValueLabel.text = "old";

		stats.Initialize();

		Assert.Equal("10.00", stats.PointTotalDistanceValueLabel.text);
		Assert.Equal("1:02:05", stats.StatsReverseDirTimeValueLabel.text);
		Assert.Equal(aLevelText, stats.PointCarrierLevelValueLabel.text);
		// The expected points match 16 × 10, 30 × 2, 4 × 20, 2 × 100 and 40 / 10. The total also
		// adds 50 for the 5000 money and the stage's points.
		Assert.Equal("160", stats.PointTotalDistanceLabel.text);
		Assert.Equal("60", stats.PointTotalOvertakesLabel.text);
		Assert.Equal("80", stats.PointTotalComboLabel.text);
		Assert.Equal("200", stats.PointMultiplayerRaceWinLabel.text);
		Assert.Equal("4", stats.CoinEarnedSpendLabel.text);
		Assert.Equal(aLevelPoints.ToString(), stats.PointCarrierLevelLabel.text);
		Assert.Equal((160 + 60 + 80 + 3725 + 200 + 50 + 4 + aLevelPoints).ToString(), stats.PointTotalPointLabel.text);
	}
}

public class MenuCarrierItemTest : MenuTest
{
	[Fact]
	public void ItemsRegisterAndShowTheirStageOnTheirWidgets()
	{
		// Language 3 selects the French rating texts checked below.
		DRAVATROSingletone<PlayerData>.Instance.Language = 3;
		MenuCarrierManager manager = Make<MenuCarrierManager>("Carrier");
		MenuCarrierItem item = Asleep<MenuCarrierItem>("Stage");
		Wire(item);
		// mManager is set while the object is inactive, so on waking the item adds itself to the
		// manager's private mItems list, read here by reflection.
		item.mManager = manager;
		item.EnabledMarkList = new UIWidget[] { Make<UIWidget>("Enabled") };
		item.DisabledMarkList = new UIWidget[] { Make<UIWidget>("Disabled") };
		item.Enabled2MarkList = new UIWidget[] { Make<UIWidget>("Equipped") };
		Wake(item);
		Assert.Contains(item, (System.Collections.Generic.List<MenuCarrierItem>)typeof(MenuCarrierManager).GetField("mItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager));

		item.SetLevelName("LEVEL 2");
		item.SetPriceBonus("5000", "x2");
		item.SetLevelSprite("desert");
		// -1 shows the disabled mark. A later MarkItem(2) shows the second enabled mark and hides
		// the disabled one.
		item.MarkItem(-1);
		// With 55 as the second argument, the value 50 shows in yellow under the rating heading.
		// With 20 the value becomes a dash and the text becomes the high-score line.
		item.SetPerformanceRating(50, 55, 0);
		Assert.Equal("LEVEL 2", item.LevelName.text);
		Assert.Equal("x2", item.BonusValueLabel.text);
		Assert.Equal("desert", item.LevelSprite.spriteName);
		Assert.True(item.DisabledMarkList[0].gameObject.activeSelf);
		Assert.Equal("50", item.PerformanceRatingValue.text);
		Assert.Equal(Config.Menu.YellowColor, item.PerformanceRating.color);
		Assert.StartsWith("ÉVALUATION", item.PerformanceRating.text);

		item.MarkItem(2);
		item.SetPerformanceRating(50, 20, 0);
		Assert.True(item.Enabled2MarkList[0].gameObject.activeSelf);
		Assert.False(item.DisabledMarkList[0].gameObject.activeSelf);
		Assert.Equal("-", item.PerformanceRatingValue.text);
		Assert.Equal("\nSCORE ÉLEVÉ", item.PerformanceRating.text);
	}
}

public class MenuScrollListTest : MenuTest
{
	[Fact]
	public void AClickOnTheLastItemOfALongListSpringsThePanelToTheListsEnd()
	{
		UIPanel panel = Make<UIPanel>("Panel");
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		// Five 200-wide items at x 0, 200, 400, 600 and 800 make a list 1000 long inside a
		// 400-wide panel.
		panel.width = 400f;
		panel.gameObject.AddComponent<UIScrollView>();
		UIScrollClickItemManager manager = Make<UIScrollClickItemManager>("List");
		UIScrolClickItem[] items = new UIScrolClickItem[5];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = Asleep<UIScrolClickItem>("Item" + i, panel.transform);
			items[i].gameObject.AddComponent<UIWidget>().width = 200;
			items[i].transform.localPosition = new Vector3(200f * i, 0f, 0f);
			items[i].mManager = manager;
			items[i].ItemName = "Item" + i;
			Wake(items[i]);
		}
		string selected = null;
		manager.OnItemSelected += aName => selected = aName;
		EngineHost.Step();
		Assert.Equal(1000f, manager.GetTotalItemLength());

		// Clicking the last item reports its name and springs the panel to -(1000 - 400) = -600,
		// as far as it can scroll.
		items[4].gameObject.SendMessage("OnClick");
		Assert.Equal("Item4", selected);
		EngineHost.RunFor(3f);
		Assert.Equal(-600f, panel.transform.localPosition.x, 3);

		// With false the panel is placed at once, with no frames run: Item2 starts at 400, so the
		// panel moves to -400.
		manager.SelectItem("Item2", false);
		Assert.Equal(-400f, panel.transform.localPosition.x, 3);

		// A list shorter than the panel stays at its start.
		panel.width = 1200f;
		items[2].gameObject.SendMessage("OnClick");
		EngineHost.RunFor(3f);
		Assert.Equal(0f, panel.transform.localPosition.x, 3);
	}
}

public class MenuGameServicesTest : MenuTest
{
	[Fact]
	public void TheLogInButtonSignsInAndOutAndTheOtherButtonsSignInFirst()
	{
		// Language 2 selects the German sign-in and sign-out texts.
		DRAVATROSingletone<PlayerData>.Instance.Language = 2;
		GameServices services = new GameServices();
		NetworkUtils.Rtm = services;
		MenuGameServices menu = Asleep<MenuGameServices>("Menu");
		menu.LogInLabel = Make<UILabel>("LogIn");
		Wake(menu);
		EngineHost.Step();
		Assert.Equal("ANMELDEN", menu.LogInLabel.text);

		// While signed out, a leaderboard click only signs in. The log mentions no leaderboard,
		// and the label changes to sign out.
		string log = Log(() => { menu.OnLeaderboardsButtonClicked(); EngineHost.RunFor(0.5f); });
		Assert.True(services.IsAuthenticated());
		Assert.DoesNotContain("leaderboard", log);
		Assert.Equal("ABMELDEN", menu.LogInLabel.text);

		// Once signed in, both buttons open their screens at once and no new sign-in is logged.
		log = Log(() => { menu.OnAchievementsButtonClicked(); menu.OnLeaderboardsButtonClicked(); EngineHost.RunFor(0.5f); });
		Assert.Contains("achievements screen", log);
		Assert.Contains("leaderboard screen", log);
		Assert.DoesNotContain("signed in", log);

		// The log-in button signs out when the player is already signed in.
		menu.OnLogInButtonClicked();
		Assert.False(services.IsAuthenticated());
		Assert.Equal("ANMELDEN", menu.LogInLabel.text);
	}
}

public class MenuLocalizationTest : MenuTest
{
	private static UILocalizationElement Element(int aId, bool aPopup = false)
	{
		// ID and target are set before the element wakes, so on waking it localizes the right
		// label or popup.
		UILocalizationElement element = Asleep<UILocalizationElement>("Text" + aId);
		element.ID = aId;
		if (aPopup)
		{
			element.PopUpList = element.gameObject.AddComponent<UIPopupList>();
		}
		else
		{
			element.Label = element.gameObject.AddComponent<UILabel>();
		}
		return Wake(element);
	}

	[Fact]
	public void EachSceneGetsItsTableInThePlayersLanguage()
	{
		DRAVATROSingletone<PlayerData>.Instance.Language = 1;
		UILocalizationElement next = null, controller = null, ready = null;
		// Each scene's builder runs inside LoadScene, so the assertions can follow the call
		// directly. Language 1 selects the Turkish texts.
		EngineHost.RegisterScene("Menu", 1, () =>
		{
			next = Element(0);
			next.AddPrefix = true;
			next.Prefix = " >";
			controller = Element(66, true);
		});
		EngineHost.RegisterScene("Highway", 2, () => ready = Element(22));

		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
		Assert.Equal("İLERİ >", next.Label.text);
		// ID 66 fills a popup list with three entries instead of a single label.
		Assert.Equal(new[] { "İVME", "TUŞLAR", "DİREKSİYON" }, controller.PopUpList.items);

		UnityEngine.SceneManagement.SceneManager.LoadScene("Highway");
		Assert.Equal("HAZIR", ready.Label.text);
		// After Highway loads, LocalizedStringBuilder gives the same language's texts.
		Assert.Equal("KAZANAN", DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Winner());
	}
}

public class MenuSoundTest : MenuTest
{
	[Fact]
	public void LevelsApplyAtStartAndTheMusicStopsAtTheThreshold()
	{
		PlayerData player = DRAVATROSingletone<PlayerData>.Instance;
		// A level of 0.05 keeps music off and MusicEnabled false while effects still play.
		// Lowering effects to 0.04 later turns them off as well.
		player.MusicLevel = 0.05f;
		player.SoundLevel = 0.05f;
		SoundController sound = Make<SoundController>("Sound");
		sound.MenuBackGroundMusicLevel = 0.8f;
		sound.MenuBackGroundMusic = sound.gameObject.AddComponent<AudioSource>();
		sound.ButtonSoundLevel = 1f;
		sound.ButtonSoundEffect = sound.gameObject.AddComponent<AudioSource>();
		sound.TikTakSound = sound.gameObject.AddComponent<AudioSource>();
		sound.CoinCountSound = sound.gameObject.AddComponent<AudioSource>();
		EngineHost.Step();
		Assert.False(sound.MenuBackGroundMusic.isPlaying);
		Assert.False(player.MusicEnabled);
		Assert.True(player.SoundEnabled);
		sound.PlayButtonSound();
		Assert.True(sound.ButtonSoundEffect.isPlaying);
		sound.PlayLoopedTikTakSound(true);
		sound.PlayCoinCountSound(true);
		Assert.True(sound.TikTakSound.loop && sound.TikTakSound.isPlaying && sound.CoinCountSound.loop);
		sound.PlayLoopedTikTakSound(false);
		sound.PlayCoinCountSound(false);
		Assert.False(sound.TikTakSound.isPlaying || sound.CoinCountSound.isPlaying);

		sound.SetMusicLevel(0.5f);
		Assert.True(sound.MenuBackGroundMusic.isPlaying);
		// Music volume is the music level times the clip's level: 0.5 × 0.8 = 0.4.
		Assert.Equal(0.4f, sound.MenuBackGroundMusic.volume, 4);
		sound.SetSoundEffectLevel(0.04f);
		sound.ButtonSoundEffect.Stop();
		sound.PlayButtonSound();
		Assert.False(sound.ButtonSoundEffect.isPlaying);
		Assert.Equal(0f, sound.ButtonSoundEffect.volume);
		// The stored level is 0.04 even though that level disables the effects.
		Assert.Equal(0.04f, player.SoundLevel);
		Assert.False(player.SoundEnabled);
	}
}
