/*
 * Tests buying tracks in the menu, the two purchase stores and the pack recommender, all driven by
 * EngineHost, which registers scene builders and steps simulated frames and seconds.
 * StoreMenuTests lets GameLoader open a Menu scene built by its own builder. It then sets the
 * level and cash, sends a purchase handler by name to MenuPurchaseManager, and checks the
 * PlayerData track flags, cash, spend statistic, labels, sounds and the not-enough-cash dialog.
 * StoreTestStore.LoadSimulation replaces DRAVATROPurchaseManager.Instance with a
 * SimulationPurchase and waits out its five-second inventory load; the other classes reuse it
 * before any pack is offered or bought. Every test reads and writes the shared PlayerData,
 * GameScenario and InAppRecomender singletons.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Buying tracks in the menu: GameLoader opens the "Menu" scene with the device store; the menu's
/// object holds MenuManager and MenuPurchaseManager, with the sounds and the not-enough-cash dialog.
/// </summary>
public class StoreMenuTests : MenuTest
{
	/// <summary>
	/// The three fields are assigned by BuildMenu when the Menu scene loads, not by the constructor
	/// itself, and they are assigned again whenever a test reloads the scene.
	/// </summary>
	private MenuPurchaseManager mPurchase;
	private MenuManager mMenu;
	private SoundController mSound;

	/// <summary>
	/// Registers BuildMenu as the Menu scene's builder, then creates a GameLoader and steps two
	/// frames so the loader can open Menu and run the builder before any test body uses the fields.
	/// </summary>
	public StoreMenuTests()
	{
		EngineHost.RegisterScene("Menu", 1, BuildMenu);
		Make<GameLoader>("Loader");
		EngineHost.Steps(2);
	}

	/// <summary>
	/// Builds the menu object with every reference the handlers touch. MenuManager comes from
	/// Asleep and is only passed to Wake after its sound and dialog are set. MenuPurchaseManager
	/// sits on the same GameObject, so SendMessage on it finds the handlers by name.
	/// </summary>
	private void BuildMenu()
	{
		mSound = Make<SoundController>("Sound");
		mSound.CashRegisterSound = mSound.gameObject.AddComponent<AudioSource>();
		mSound.CashSound = mSound.gameObject.AddComponent<AudioSource>();
		mMenu = Asleep<MenuManager>("MenuManager");
		mPurchase = mMenu.gameObject.AddComponent<MenuPurchaseManager>();
		// Both managers get the same sound transform, so the register sound asserted later belongs
		// to this SoundController.
		mPurchase.SoundController = mMenu.SoundController = mSound.transform;
		NotEnoughCashMenu dialog = Make<NotEnoughCashMenu>("NotEnoughCash");
		dialog.NotEnoughCashRetreivingStoreItemsLabel = Make<UILabel>("Retreiving");
		dialog.NotEnoughCashLabel = Make<UILabel>("Text");
		dialog.Title = Make<UILabel>("Title");
		dialog.NotEnoughCashParent = new GameObject("Parent").transform;
		dialog.CashIcons = Make<UIWidget>("CashIcons");
		dialog.CoinIcons = Make<UIWidget>("CoinIcons");
		dialog.Button = Make<UIButton>("Button");
		// The dialog starts hidden, so an active dialog after a click shows that the purchase path
		// opened it.
		dialog.gameObject.SetActive(false);
		mMenu.NotEnoughCashMenu = dialog;
		Wake(Filled(mMenu));
	}

	/// <summary>
	/// The order of these flags is the track index used throughout: index i must match
	/// MenuManager.TrackLocks[i] and the aTrack column of ExactCashBuysTheTrack, from 0 for the
	/// desert track to 7 for the city night track.
	/// </summary>
	private static bool[] Tracks()
	{
		PlayerData p = PlayerData.Instance;
		return new bool[] { p.DesertTrackEnabled, p.CityTrackEnabled, p.HighwayEveningEnabled, p.HighwayNightEnabled, p.DesertEveningEnabled, p.DesertNightEnabled, p.CityEveningEnabled, p.CityNightEnabled };
	}

	/// <summary>
	/// The level is set before the message because the evening and night buttons pick their track
	/// from the current level: in the rows below, OnPurchaseEvenningClicked unlocks index 2, 4 or 6
	/// depending on whether the level is Highway, Desert or City.
	/// </summary>
	private void Click(string aLevel, string aButton, int aCash)
	{
		GameScenario.Instance.Level = aLevel;
		PlayerData.Instance.Cash = aCash;
		mPurchase.SendMessage(aButton);
	}

	/// <summary>
	/// The checks for a refused purchase: no track flag set, cash unchanged, zero money spent and
	/// no register sound. The zero-spend check expects the statistic to start each test at zero.
	/// </summary>
	private void AssertNothingBought(int aCash)
	{
		Assert.DoesNotContain(true, Tracks());
		Assert.Equal(aCash, PlayerData.Instance.Cash);
		Assert.Equal(0, PlayerData.Instance.GameStat.MoneySpend);
		Assert.False(mSound.CashRegisterSound.isPlaying);
	}

	/// <summary>
	/// Each row pays exactly the price read from the named static field of Config.Game.Prices. Only
	/// that row's track may unlock and lose its lock, cash must end at 0, the spend must equal the
	/// price, and the dialog must stay hidden.
	/// </summary>
	[Theory]
	[InlineData("Highway", "OnPurchaseDesertClicked", "DesertTrackPrice", 0)]
	[InlineData("Highway", "OnPurchaseCityClicked", "CityTrackPrice", 1)]
	[InlineData("Highway", "OnPurchaseEvenningClicked", "HighwayEveningPrice", 2)]
	[InlineData("Highway", "OnPurchaseNightClicked", "HighwayNightPrice", 3)]
	[InlineData("Desert", "OnPurchaseEvenningClicked", "DesertEveningPrice", 4)]
	[InlineData("Desert", "OnPurchaseNightClicked", "DesertNightPrice", 5)]
	[InlineData("City", "OnPurchaseEvenningClicked", "DesertEveningPrice", 6)]
	[InlineData("City", "OnPurchaseNightClicked", "CityNightPrice", 7)]
	public void ExactCashBuysTheTrack(string aLevel, string aButton, string aPrice, int aTrack)
	{
		// GetValue(null) reads a static field; a misspelled name makes GetField return null, so
		// the row throws instead of failing an assertion.
		int price = (int)typeof(Config.Game.Prices).GetField(aPrice).GetValue(null);
		// A positive price keeps the check meaningful, since with a price of 0 cash would be 0
		// whether or not anything was bought.
		Assert.True(price > 0);
		Click(aLevel, aButton, price);

		bool[] tracks = Tracks();
		for (int i = 0; i < 8; i++)
		{
			Assert.Equal(i == aTrack, tracks[i]);
			Assert.Equal(i != aTrack, mMenu.TrackLocks[i].activeSelf);
		}
		Assert.Equal(0, PlayerData.Instance.Cash);
		Assert.Equal(price, PlayerData.Instance.GameStat.MoneySpend);
		Assert.Equal("0", mMenu.CashLabel.text);
		Assert.True(mSound.CashRegisterSound.isPlaying);
		Assert.False(mMenu.NotEnoughCashMenu.gameObject.activeSelf);
	}

	/// <summary>
	/// GameLoader left its DeviceStorePurchase in place, and that store never loads an inventory.
	/// One cash short, the dialog therefore opens on the retrieving label and hides the pack offer
	/// in NotEnoughCashParent.
	/// </summary>
	[Fact]
	public void OneShortWhileTheDeviceStoreHasNoInventory()
	{
		Assert.IsType<DeviceStorePurchase>(DRAVATROPurchaseManager.Instance);
		int price = Config.Game.Prices.DesertTrackPrice;
		Click("Highway", "OnPurchaseDesertClicked", price - 1);

		AssertNothingBought(price - 1);
		NotEnoughCashMenu dialog = mMenu.NotEnoughCashMenu;
		Assert.True(dialog.gameObject.activeSelf);
		Assert.True(dialog.NotEnoughCashRetreivingStoreItemsLabel.gameObject.activeSelf);
		Assert.False(dialog.NotEnoughCashParent.gameObject.activeSelf);
		Assert.Equal(Config.Menu.GreenColoredTextTag + "NOT ENOUGH CASH ![-]", dialog.Title.text);
	}

	/// <summary>
	/// Being one short with the simulation loaded, the dialog offers the smallest cash pack, 25000
	/// for TRY 7.99. After buying it, the cash grows by 25000 within 1.1 s, but the label only
	/// shows the new total after a further 1.1 s, so the label counts up apart from the stored
	/// value.
	/// </summary>
	[Fact]
	public void OneShortOffersTheSmallestPackThenBuysIt()
	{
		StoreTestStore.LoadSimulation();
		int price = Config.Game.Prices.CityNightPrice;
		Click("City", "OnPurchaseNightClicked", price - 1);

		AssertNothingBought(price - 1);
		NotEnoughCashMenu dialog = mMenu.NotEnoughCashMenu;
		Assert.True(dialog.gameObject.activeSelf);
		Assert.False(dialog.NotEnoughCashRetreivingStoreItemsLabel.gameObject.activeSelf);
		Assert.True(dialog.NotEnoughCashParent.gameObject.activeSelf);
		Assert.Equal("YOU NEED 1 MORE CASH TO UNLOCK THIS TRACK.\nGET 25000 CASH FOR TRY 7.99", dialog.NotEnoughCashLabel.text);

		// PurchaseLastRecomendedItem buys the pack named in the text that the dialog has just
		// produced.
		InAppRecomender.Instance.PurchaseLastRecomendedItem();
		EngineHost.RunFor(1.1f);
		Assert.Equal(price - 1 + 25000, PlayerData.Instance.Cash);
		EngineHost.RunFor(1.1f);
		Assert.Equal((price - 1 + 25000).ToString(), mMenu.CashLabel.text);
	}

	/// <summary>
	/// Buys the pack, lets the label start counting, then buys the city night track. With the price
	/// p, cash goes p−1, then p−1+25000, then 24999 after paying p, and the label must end on 24999
	/// rather than the count's earlier target.
	/// </summary>
	[Fact]
	public void ATrackBoughtWhileThePackIsCountedLeavesTheCashLeftShown()
	{
		StoreTestStore.LoadSimulation();
		int price = Config.Game.Prices.CityNightPrice;
		Click("City", "OnPurchaseNightClicked", price - 1);
		InAppRecomender.Instance.PurchaseLastRecomendedItem();
		// Steps until the granted cash arrives; the 1000-frame bound stops the loop if it never
		// comes, and the assertions then fail.
		for (int i = 0; i < 1000 && PlayerData.Instance.Cash == price - 1; i++)
			EngineHost.Step();
		EngineHost.RunFor(0.2f);
		mPurchase.SendMessage("OnPurchaseNightClicked");
		EngineHost.RunFor(2f);
		Assert.Equal(25000 - 1, PlayerData.Instance.Cash);
		Assert.Equal((25000 - 1).ToString(), mMenu.CashLabel.text);
	}

	/// <summary>
	/// The Multiplayer level has no evening track, so even 10,000,000 cash buys nothing and the
	/// dialog stays hidden.
	/// </summary>
	[Fact]
	public void EveningOnALevelWithoutVariantsDoesNothing()
	{
		Click("Multiplayer", "OnPurchaseEvenningClicked", 10000000);

		AssertNothingBought(10000000);
		Assert.False(mMenu.NotEnoughCashMenu.gameObject.activeSelf);
	}

	/// <summary>
	/// Reloading Menu runs BuildMenu again, so mMenu is the new menu. It must show the saved cash
	/// and gold and unlock only indexes 0 and 3, which were set true. The night time-of-day toggle
	/// (index 2), the first level toggle and the first state panel must be selected.
	/// </summary>
	[Fact]
	public void TheMenuOpensOnTheSave()
	{
		PlayerData.Instance.Cash = 1234;
		PlayerData.Instance.Gold = 7;
		PlayerData.Instance.DesertTrackEnabled = PlayerData.Instance.HighwayNightEnabled = true;
		GameScenario.Instance.TimeOfDayType = GameScenario.ETimeOfDayType.eNIGHT;
		SceneManager.LoadScene("Menu");
		EngineHost.Step();

		Assert.Equal("1234", mMenu.CashLabel.text);
		Assert.Equal("7", mMenu.GoldLabel.text);
		Assert.Equal(new[] { false, true, true, false, true, true, true, true }, Array.ConvertAll(mMenu.TrackLocks, aLock => aLock.activeSelf));
		Assert.Equal(Config.Game.Prices.CityTrackPrice.ToString(), mMenu.TrackPriceLabels[1].text);
		Assert.True(mMenu.TimeOfDayToggles[2].Checked);
		Assert.True(mMenu.LevelToggles[0].Checked);
		Assert.True(mMenu.StatePanels[0].activeSelf);
		Assert.False(mMenu.StatePanels[1].activeSelf);
	}

	[Fact]
	public void TheChosenTrackTimeAndWayAreTheRaces()
	{
		PlayerData.Instance.DesertTrackEnabled = PlayerData.Instance.DesertEveningEnabled = true;
		string raced = null;
		// The Desert builder records the scenario's time of day and way type at load time, so the
		// string shows what LoadGame passed on.
		EngineHost.RegisterScene("Desert", 3, () => raced = GameScenario.Instance.TimeOfDayType + " " + GameScenario.Instance.WayType);
		// Desert and its evening are unlocked first, so these clicks are accepted; index 1 of each
		// toggle group then holds the choice.
		mMenu.OnDesertClicked();
		mMenu.OnEveningClicked();
		mMenu.OnTwoWayClicked();
		EngineHost.RunFor(0.5f);
		Assert.True(mMenu.LevelToggles[1].Checked && mMenu.TimeOfDayToggles[1].Checked && mMenu.WayTypeToggles[1].Checked);
		Assert.False(mMenu.LevelToggles[0].Checked);

		mMenu.LoadGame();
		EngineHost.Steps(5);
		Assert.Equal("Desert", SceneManager.GetActiveScene().name);
		Assert.Equal("eEVENING eTWO_WAY", raced);
	}

	/// <summary>
	/// Nothing is unlocked, so clicking city and night leaves the scenario on Highway in the
	/// morning with the first toggles still checked.
	/// </summary>
	[Fact]
	public void ALockedTrackOrTimeOfDayIsNotTaken()
	{
		mMenu.OnCityClicked();
		mMenu.OnNightClicked();
		EngineHost.RunFor(0.5f);
		Assert.Equal("Highway", GameScenario.Instance.Level);
		Assert.Equal(GameScenario.ETimeOfDayType.eMORNING, GameScenario.Instance.TimeOfDayType);
		Assert.True(mMenu.LevelToggles[0].Checked && mMenu.TimeOfDayToggles[0].Checked);
		Assert.False(mMenu.LevelToggles[2].Checked || mMenu.TimeOfDayToggles[2].Checked);
	}

	/// <summary>
	/// The call starts the cash sound at once; after 1.2 s the label reads 500 and the sound has
	/// stopped.
	/// </summary>
	[Fact]
	public void SetCashCountsToTheNewCashWithTheCashSound()
	{
		PlayerData.Instance.Cash = 500;
		mMenu.SetCash(500, true, true, 1f);
		Assert.True(mSound.CashSound.isPlaying);
		EngineHost.RunFor(1.2f);
		Assert.Equal("500", mMenu.CashLabel.text);
		Assert.False(mSound.CashSound.isPlaying);
	}
}

/// <summary>
/// The stores: the device's stand-in that GameLoader installs, and the editor's SimulationPurchase.
/// </summary>
public class StoreTestStore : WorldTest
{
	/// <summary>
	/// Puts SimulationPurchase in DRAVATROPurchaseManager.Instance and waits for its inventory.
	/// </summary>
	public static SimulationPurchase LoadSimulation()
	{
		// Initialize is given the player data, and the 5.1 s run clears the five-second inventory
		// load shown in the next tests, so callers can offer and buy packs right away.
		SimulationPurchase store = new SimulationPurchase();
		DRAVATROPurchaseManager.Instance = store;
		store.Initialize(PlayerData.Instance);
		EngineHost.RunFor(5.1f);
		return store;
	}

	/// <summary>
	/// GameLoader installs the device store. After 6 s, longer than the simulation's load, that
	/// store still has no inventory, returns null details, and reports a single failure for the
	/// purchase while the cash stays 0.
	/// </summary>
	[Fact]
	public void DeviceStoreRefusesEveryPurchase()
	{
		EngineHost.RegisterScene("Menu", 1, () => { });
		Make<GameLoader>("Loader");
		DRAVATROPurchaseManager store = DRAVATROPurchaseManager.Instance;
		int failures = 0;
		// The handler is attached before BuyItem so that the failure is counted.
		store.OnProductPurchaseFailed += () => failures++;

		EngineHost.RunFor(6f);
		store.BuyItem(DRAVATROPurchaseManager._25kItemProductId);
		EngineHost.RunFor(2f);

		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, failures);
		Assert.False(store.InventoryLoaded);
		Assert.Null(store.GetProductDetails(DRAVATROPurchaseManager._25kItemProductId));
		Assert.Equal(0, PlayerData.Instance.Cash);
	}

	/// <summary>
	/// At 4.9 s the inventory is not loaded and the 75000 purchase is dropped. At 5.1 s it is
	/// loaded and priced. Three purchases are granted together between 0.9 and 1.1 s later. Cash
	/// ends at 75000, not 150000, which shows the early purchase was never granted.
	/// </summary>
	[Fact]
	public void SimulationLoadsAfterFiveSecondsAndGrantsASecondAfterPurchase()
	{
		SimulationPurchase store = new SimulationPurchase();
		DRAVATROPurchaseManager.Instance = store;
		bool loaded = false;
		store.OnInventoryLoaded += aLoaded => loaded = aLoaded;
		store.Initialize(PlayerData.Instance);
		EngineHost.RunFor(4.9f);
		store.BuyItem(DRAVATROPurchaseManager._75kItemProductId);
		Assert.False(store.InventoryLoaded);
		// Before loading, the simulation returns details with a null price, while the device store
		// returns null details altogether.
		Assert.Null(store.GetProductDetails(DRAVATROPurchaseManager._75kItemProductId).price);

		EngineHost.RunFor(0.2f);
		Assert.True(loaded);
		Assert.Equal("TRY 15.99", store.GetProductDetails(DRAVATROPurchaseManager._75kItemProductId).price);
		store.BuyItem(DRAVATROPurchaseManager._75kItemProductId);
		store.BuyItem(DRAVATROPurchaseManager._250GoldProductId);
		store.BuyItem(DRAVATROPurchaseManager._cashDoublerItemProductId);
		EngineHost.RunFor(0.9f);
		Assert.Equal(0, PlayerData.Instance.Cash);

		EngineHost.RunFor(0.2f);
		Assert.Equal(75000, PlayerData.Instance.Cash);
		Assert.Equal(250, PlayerData.Instance.Gold);
		Assert.Equal(new[] { "cashdoubler" }, PlayerData.Instance.OwnedItems);
	}
}

/// <summary>
/// InAppRecomender's choice of pack over SimulationPurchase's inventory, and the texts' languages.
/// </summary>
public class StoreRecomenderTests : WorldTest
{
	/// <summary>
	/// Every test here starts with the simulation's inventory already loaded.
	/// </summary>
	public StoreRecomenderTests()
	{
		StoreTestStore.LoadSimulation();
	}

	/// <summary>
	/// Each row picks the smallest pack that covers the shortfall and falls back to the largest
	/// pack if none does. For example, 25000 gets the 25000 pack, 25001 gets 75000, and 9000000 is
	/// more than any pack, so it gets 2500000. Gold shortfalls use the gold packs: 26 gets 75.
	/// </summary>
	[Theory]
	[InlineData("Purchase", 25000, "25000 CASH", 25000)]
	[InlineData("Property", 25001, "75000 CASH", 75000)]
	[InlineData("Upgrade", 750001, "2500000 CASH", 2500000)]
	[InlineData("Property", 9000000, "2500000 CASH", 2500000)]
	[InlineData("Nitro", 26, "75 GOLD", 75)]
	[InlineData("Nitro", 5000, "2500 GOLD", 2500)]
	public void ChoosesTheSmallestCoveringPackAndBuysIt(string aKind, int aShortfall, string aTitle, int aValue)
	{
		InAppRecomender recomender = InAppRecomender.Instance;
		// All three cash kinds share the same packs and differ only in the method called. The cast
		// on the last branch gives the chained conditional a delegate type, because method groups
		// have none on their own.
		Func<int, string> recommend = aKind == "Upgrade" ? recomender.GetVehicleUpgradeRecommend
			: aKind == "Purchase" ? recomender.GetVehiclePurchaseRecommend
			: aKind == "Property" ? recomender.GetPropertyPurchaseRecomend
			: (Func<int, string>)recomender.GetNitroPurchaseRecommend;
		Assert.Contains(aShortfall + " MORE " + (aKind == "Nitro" ? "GOLD" : "CASH"), recommend(aShortfall));
		Assert.Contains("GET " + aTitle + " FOR TRY", recommend(aShortfall));

		recomender.PurchaseLastRecomendedItem();
		EngineHost.RunFor(1.1f);
		// The expected total is the pack value alone, so the player's cash and gold must start at
		// zero here.
		Assert.Equal(aValue, aKind == "Nitro" ? PlayerData.Instance.Gold : PlayerData.Instance.Cash);
	}

	[Fact]
	public void TextsFollowThePlayersLanguage()
	{
		// With Language 7, the not-enough titles come back as asserted. The nitro text keeps the
		// shortfall, the 75 GOLD pack and its price, but drops the English MORE GOLD phrase.
		PlayerData.Instance.Language = 7;
		LocalizedStringBuilder texts = LocalizedStringBuilder.Instance;
		Assert.Equal("НЕДОСТАТОЧНО ДЕНЕГ", texts.NotEnoughCash());
		Assert.Equal("НЕДОСТАТОЧНО ЗОЛОТА", texts.NotEnoughGold());
		string text = InAppRecomender.Instance.GetNitroPurchaseRecommend(70);
		Assert.Contains("70", text);
		Assert.Contains("75 GOLD", text);
		Assert.Contains("TRY 15.99", text);
		Assert.DoesNotContain("MORE GOLD", text);
	}
}
