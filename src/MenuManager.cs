using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the menu, on the menu's main object beside MenuPurchaseManager and MenuGameServices,
/// which find it through IMenuManager.
/// </summary>
public class MenuManager : MonoBehaviour, IMenuManager
{
	/// <summary>
	/// The menu's screens; StatePanels holds one panel for each, in this order.
	/// </summary>
	public enum EMenuState
	{
		eHOME,
		eGARAGE,
		eRACE_MODE,
		eCARRIER,
		eTRACK,
		eOPTIONS,
		eSTATS,
	}

	private EMenuState mMenuState;

	/// <summary>
	/// The player's cash in the menu's top bar; mShownCash is the number it shows.
	/// </summary>
	public UILabel CashLabel;
	/// <summary>
	/// The padlocks of the tracks and their variants, in SetTrackEnabled's order; a lock shows
	/// while its track is not bought.
	/// </summary>
	public GameObject[] TrackLocks;
	public NotEnoughCashMenu NotEnoughCashMenu;
	public Transform SoundController;

	private int mShownCash;
	private IMenuSoundInterface mSound;

	public event Action<Action<float>> OnLoadGameEvent;

	public event Action OnGarageEnter;
	public event Action<Action> OnGarageExit;

	public event Action OnDisableMainCamera;
	public event Action OnEnableMainCamera;
	public event Action<int> OnTimeOfDayChanged;

	public event Action OnCarrierModeSelected;
	public event Action OnModeSelected;
	public event Action OnTrackSelected;
	public event Action OnStatsOpened;
	public event Action<bool> OnDailyBonusShowHide;
	public event Action<bool> OnStarterKitShowHide;
	public event Action<int> OnSearchMultiplayerGameEvent;
	public event Action OnCancelMultiplayerSearchEvent;

	public GameObject[] StatePanels;
	public GameObject SettingsPanel;
	public StatsMenuManager StatsMenu;
	public UILoadingScene LoadingScene;
	public UILabel GoldLabel;
	public UILabel PlayerNameLabel;
	public UITexture PlayerAvatar;
	public UILabel VehicleNameLabel;
	/// <summary>
	/// Shown while the vehicle in the garage is not owned.
	/// </summary>
	public GameObject VehicleLock;
	public UIButton NextButton;
	public UIButton PrevVehicleButton;
	public UIButton NextVehicleButton;
	public UIButton MultiplayerButton;
	/// <summary>
	/// The choices of the scenario; each number handed to InitializeToggles and SetScenarioInfo
	/// picks the toggle of that index in its group.
	/// </summary>
	public ToggleOnOff[] TimeOfDayToggles;
	public ToggleOnOff[] WayTypeToggles;
	public ToggleOnOff[] RaceModeToggles;
	public ToggleOnOff[] MultiplayerTypeToggles;
	public ToggleOnOff[] LevelToggles;
	public UILabel TrafficDensityLabel;
	public ToggleOnOff NitroToggle;
	public UILabel CarrierMainLabel;
	public UILabel CarrierPriceTextLabel;
	public UILabel CarrierPriceLabel;
	public UILabel CarrierBonusTextLabel;
	public UILabel CarrierBonusLabel;
	/// <summary>
	/// The prices of the tracks and their variants, in SetTrackPrices' order.
	/// </summary>
	public UILabel[] TrackPriceLabels;
	/// <summary>
	/// One way, two way, random multiplayer and invite multiplayer.
	/// </summary>
	public UILabel[] HighScoreLabels;
	public UITweener DailyBonusAnimation;
	public GameObject StarterKitButton;
	public GameObject MultiplayerSearchPanel;
	public UILabel MultiplayerSearchLabel;

	/// <summary>
	/// The race scenes, in the order of LevelToggles.
	/// </summary>
	private static readonly string[] mLevels = { "Highway", "Desert", "City" };

	private int mShownGold;
	private int mTimeOfDay = -1;
	/// <summary>
	/// MultiplayerTypeToggles' choice: 0 a random opponent (a quick game), 1 an invited one.
	/// </summary>
	private int mMultiplayerType;
	private List<EventDelegate> mNextButtonClick;
	private Action mOnVehicleInfoHide;

	public EMenuState MenuState
	{
		get
		{
			return mMenuState;
		}
	}

	/// <summary>
	/// The menu opens on the save: its cash, gold and bought tracks, the track prices and the
	/// scenario as it stands.
	/// </summary>
	private void Start()
	{
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		GameScenario lScenario = DRAVATROSingletone<GameScenario>.Instance;
		SetCash(lPlayer.Cash, false, false);
		SetGold(lPlayer.Gold, false, false);
		SetTrackEnabled(lPlayer.DesertTrackEnabled, lPlayer.CityTrackEnabled, lPlayer.HighwayEveningEnabled, lPlayer.HighwayNightEnabled,
			lPlayer.DesertEveningEnabled, lPlayer.DesertNightEnabled, lPlayer.CityEveningEnabled, lPlayer.CityNightEnabled);
		SetTrackPrices(Config.Game.Prices.DesertTrackPrice, Config.Game.Prices.CityTrackPrice, Config.Game.Prices.HighwayEveningPrice, Config.Game.Prices.HighwayNightPrice,
			Config.Game.Prices.DesertEveningPrice, Config.Game.Prices.DesertNightPrice, Config.Game.Prices.DesertEveningPrice, Config.Game.Prices.CityNightPrice);
		// Nothing in the save names the garage's vehicle: its label keeps the scene's text.
		InitializeToggles(VehicleNameLabel.text, (int)lScenario.TimeOfDayType - 1, (int)lScenario.WayType, (int)lScenario.ModeType, mMultiplayerType,
			Array.IndexOf(mLevels, lScenario.Level), lScenario.TrafficDensity);
		SetInitialState(EMenuState.eHOME);
	}

	/// <summary>
	/// The labels follow the save while the menu is open, as a pack granted by the store adds to it.
	/// </summary>
	private void Update()
	{
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		if (lPlayer.Cash != mShownCash)
		{
			SetCash(lPlayer.Cash, true, true);
		}
		if (lPlayer.Gold != mShownGold)
		{
			SetGold(lPlayer.Gold, true, true);
		}
	}

	public void OnHighwayClicked()
	{
		ChooseScenario(mLevels[0], DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnDesertClicked()
	{
		ChooseScenario(mLevels[1], DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnCityClicked()
	{
		ChooseScenario(mLevels[2], DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnMorningClicked()
	{
		ChooseScenario(DRAVATROSingletone<GameScenario>.Instance.Level, GameScenario.ETimeOfDayType.eMORNING, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnEveningClicked()
	{
		ChooseScenario(DRAVATROSingletone<GameScenario>.Instance.Level, GameScenario.ETimeOfDayType.eEVENING, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnNightClicked()
	{
		ChooseScenario(DRAVATROSingletone<GameScenario>.Instance.Level, GameScenario.ETimeOfDayType.eNIGHT, DRAVATROSingletone<GameScenario>.Instance.WayType);
	}

	public void OnOneWayClicked()
	{
		ChooseScenario(DRAVATROSingletone<GameScenario>.Instance.Level, DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType, GameScenario.EWayType.eONE_WAY);
	}

	public void OnTwoWayClicked()
	{
		ChooseScenario(DRAVATROSingletone<GameScenario>.Instance.Level, DRAVATROSingletone<GameScenario>.Instance.TimeOfDayType, GameScenario.EWayType.eTWO_WAY);
	}

	/// <summary>
	/// Takes the choice where the player owns it: a track not bought is refused, as is a time of
	/// day not bought for the track chosen; another track chosen at such a time opens in its morning.
	/// </summary>
	private void ChooseScenario(string aLevel, GameScenario.ETimeOfDayType aTimeOfDay, GameScenario.EWayType aWayType)
	{
		GameScenario lScenario = DRAVATROSingletone<GameScenario>.Instance;
		if (!IsBought(aLevel, GameScenario.ETimeOfDayType.eMORNING))
		{
			return;
		}
		if (!IsBought(aLevel, aTimeOfDay))
		{
			if (aLevel == lScenario.Level)
			{
				return;
			}
			aTimeOfDay = GameScenario.ETimeOfDayType.eMORNING;
		}
		lScenario.Level = aLevel;
		lScenario.TimeOfDayType = aTimeOfDay;
		lScenario.WayType = aWayType;
		SetScenarioInfo((int)aTimeOfDay - 1, (int)aWayType, (int)lScenario.ModeType, mMultiplayerType, Array.IndexOf(mLevels, aLevel), true);
	}

	/// <summary>
	/// The morning highway is always open; the other tracks and times of day are PlayerData's flags.
	/// </summary>
	private static bool IsBought(string aLevel, GameScenario.ETimeOfDayType aTimeOfDay)
	{
		PlayerData lPlayer = DRAVATROSingletone<PlayerData>.Instance;
		bool[,] lBought = {
			{ true, lPlayer.HighwayEveningEnabled, lPlayer.HighwayNightEnabled },
			{ lPlayer.DesertTrackEnabled, lPlayer.DesertEveningEnabled, lPlayer.DesertNightEnabled },
			{ lPlayer.CityTrackEnabled, lPlayer.CityEveningEnabled, lPlayer.CityNightEnabled } };
		int lLevel = Array.IndexOf(mLevels, aLevel);
		return lBought[lLevel, 0] && lBought[lLevel, (int)aTimeOfDay - 1];
	}

	/// <summary>
	/// A multiplayer race needs the player signed in and online.
	/// </summary>
	public void SetAuthenticatedAndInternetConnectionOK(bool aOk)
	{
		MultiplayerButton.isEnabled = aOk;
	}

	/// <summary>
	/// Shows the vehicle now in the garage; aOnHide runs when its info goes, replaced by another
	/// vehicle's or as the garage is left.
	/// </summary>
	public void SetLoadedVehicleInfo(string aName, bool aOwned, Action aOnHide = null)
	{
		HideVehicleInfo();
		VehicleNameLabel.text = aName;
		VehicleLock.SetActive(!aOwned);
		mOnVehicleInfoHide = aOnHide;
	}

	private void HideVehicleInfo()
	{
		Action lOnHide = mOnVehicleInfoHide;
		mOnVehicleInfoHide = null;
		if (lOnHide != null)
		{
			lOnHide();
		}
	}

	/// <summary>
	/// aOverrideFunction, when given, is what the next button does instead of the click the scene
	/// gave it; without one the button has that click again.
	/// </summary>
	public void SetNextButtonState(bool aEnabled, Action aOverrideFunction = null)
	{
		NextButton.isEnabled = aEnabled;
		if (mNextButtonClick == null)
		{
			mNextButtonClick = NextButton.onClick;
		}
		NextButton.onClick = aOverrideFunction != null ? new List<EventDelegate> { new EventDelegate(aOverrideFunction) } : mNextButtonClick;
	}

	/// <summary>
	/// The toggles as they are saved, at once and without events.
	/// </summary>
	public void InitializeToggles(string aSelectedVehicle, int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, float aTrafficDens)
	{
		VehicleNameLabel.text = aSelectedVehicle;
		TrafficDensityLabel.text = aTrafficDens.ToString("0.#");
		mTimeOfDay = aTimeOfDay;
		SelectToggle(TimeOfDayToggles, aTimeOfDay, false);
		SelectToggle(WayTypeToggles, aWayType, false);
		SelectToggle(RaceModeToggles, aRaceMode, false);
		SelectToggle(MultiplayerTypeToggles, aMultiplayerType, false);
		SelectToggle(LevelToggles, aLevel, false);
	}

	/// <summary>
	/// A change of the time of day is told through OnTimeOfDayChanged; aOnSet runs once all is set.
	/// </summary>
	public void SetScenarioInfo(int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, bool aWithAnimation = false, Action aOnSet = null)
	{
		SelectToggle(TimeOfDayToggles, aTimeOfDay, aWithAnimation);
		SelectToggle(WayTypeToggles, aWayType, aWithAnimation);
		SelectToggle(RaceModeToggles, aRaceMode, aWithAnimation);
		SelectToggle(MultiplayerTypeToggles, aMultiplayerType, aWithAnimation);
		SelectToggle(LevelToggles, aLevel, aWithAnimation);
		if (aTimeOfDay != mTimeOfDay)
		{
			mTimeOfDay = aTimeOfDay;
			if (OnTimeOfDayChanged != null)
			{
				OnTimeOfDayChanged(aTimeOfDay);
			}
		}
		if (aOnSet != null)
		{
			aOnSet();
		}
	}

	/// <summary>
	/// Checks the toggle of index aIndex in its group and unchecks the others.
	/// </summary>
	private void SelectToggle(ToggleOnOff[] aToggles, int aIndex, bool aWithAnimation)
	{
		for (int i = 0; i < aToggles.Length; i++)
		{
			if (aWithAnimation)
			{
				aToggles[i].SetState(i == aIndex);
			}
			else
			{
				aToggles[i].SetInitialState(i == aIndex);
			}
		}
	}

	public void SetCarrierRaceInfo(string aMainText, string aPriceText, string aPrice, string aBonusText, string aBonus)
	{
		CarrierMainLabel.text = aMainText;
		CarrierPriceTextLabel.text = aPriceText;
		CarrierPriceLabel.text = aPrice;
		CarrierBonusTextLabel.text = aBonusText;
		CarrierBonusLabel.text = aBonus;
	}

	public void SetTrackEnabled(bool aDesertEnabled, bool aCityEnabled, bool aHighwayEveningEnabled, bool aHighwayNightEnabled, bool aDesertEveningEnabled, bool aDesertNightEnabled, bool aCityEveningEnabled, bool aCityNightEnabled)
	{
		bool[] lEnabledTracks = new bool[] { aDesertEnabled, aCityEnabled, aHighwayEveningEnabled, aHighwayNightEnabled, aDesertEveningEnabled, aDesertNightEnabled, aCityEveningEnabled, aCityNightEnabled };
		for (int i = 0; i < lEnabledTracks.Length; i++)
		{
			TrackLocks[i].SetActive(!lEnabledTracks[i]);
		}
	}

	public void SetTrackPrices(int aDesertPrice, int aCityPrice, int aHighwayEveningPrice, int aHighwayNightPrice, int aDesertEveningPrice, int aDesertNightPrice, int aCityEveningPrice, int aCityNightPrice)
	{
		int[] lPrices = new int[] { aDesertPrice, aCityPrice, aHighwayEveningPrice, aHighwayNightPrice, aDesertEveningPrice, aDesertNightPrice, aCityEveningPrice, aCityNightPrice };
		for (int i = 0; i < lPrices.Length; i++)
		{
			TrackPriceLabels[i].text = lPrices[i].ToString();
		}
	}

	/// <summary>
	/// True while the garage is the screen shown.
	/// </summary>
	public bool IsGarageEnabled()
	{
		return mMenuState == EMenuState.eGARAGE;
	}

	/// <summary>
	/// With aWithEffect the label counts from the cash it shows to aCash over aAnimationTime;
	/// with aWithSound the cash sound plays as long.
	/// </summary>
	public void SetCash(int aCash, bool aWithEffect, bool aWithSound, float aAnimationTime = 1.0f)
	{
		ShowAmount(CashLabel, mShownCash, aCash, aWithEffect, aAnimationTime);
		mShownCash = aCash;
		if (aWithSound && MenuSound != null)
		{
			MenuSound.PlayCashSound(aAnimationTime);
		}
	}

	/// <summary>
	/// As SetCash, for the gold and its sound.
	/// </summary>
	public void SetGold(int aGold, bool aWithEffect, bool aWithSound, float aAnimationTime = 1.0f)
	{
		ShowAmount(GoldLabel, mShownGold, aGold, aWithEffect, aAnimationTime);
		mShownGold = aGold;
		if (aWithSound && MenuSound != null)
		{
			MenuSound.PlayGoldSound(aAnimationTime);
		}
	}

	private static void ShowAmount(UILabel aLabel, int aShown, int aAmount, bool aWithEffect, float aAnimationTime)
	{
		// A count still running on the label would end by writing its old amount.
		aLabel.StopAllCoroutines();
		if (aWithEffect)
		{
			new PointsCounter(string.Empty, aLabel, PointsCounter.EPointsCounterFormat.INTEGER, aShown, aAmount, aAnimationTime, null);
		}
		else
		{
			aLabel.text = aAmount.ToString();
		}
	}

	public void SetPlayerInfo(Texture2D aAvatar, string aPlayerName)
	{
		PlayerAvatar.mainTexture = aAvatar;
		PlayerNameLabel.text = aPlayerName;
	}

	public void SetNitroUsage(bool aEnabled)
	{
		NitroToggle.SetInitialState(aEnabled);
	}

	public void SetHighScores(int aOneWay, int aTwoWay, int aRandomMultiplayer, int aInviteMultiplayer)
	{
		int[] lScores = new int[] { aOneWay, aTwoWay, aRandomMultiplayer, aInviteMultiplayer };
		for (int i = 0; i < lScores.Length; i++)
		{
			HighScoreLabels[i].text = lScores[i].ToString();
		}
	}

	/// <summary>
	/// Opens the dialog: the store pack offered in aText, or its retrieving-store-items state
	/// while the inventory hasn't loaded.
	/// </summary>
	public void OnNotEnoughCashDialog(string aText, bool aInventoryLoaded, bool aIsGold = false)
	{
		NotEnoughCashMenu.SetText(aText, aInventoryLoaded, aIsGold);
		NotEnoughCashMenu.gameObject.SetActive(true);
	}

	/// <summary>
	/// Found on SoundController at first use; with none assigned the menu stays silent.
	/// </summary>
	private IMenuSoundInterface MenuSound
	{
		get
		{
			if (mSound == null && SoundController != null)
			{
				mSound = SoundController.GetComponent<IMenuSoundInterface>();
			}
			return mSound;
		}
	}

	public void OnGarageButtonClicked()
	{
		if (MenuSound != null)
		{
			MenuSound.PlayButtonSound();
		}
		SetState(EMenuState.eGARAGE);
	}

	/// <summary>
	/// Shows the panel of aState alone, at once and without events.
	/// </summary>
	public void SetInitialState(EMenuState aState)
	{
		mMenuState = aState;
		for (int i = 0; i < StatePanels.Length; i++)
		{
			StatePanels[i].SetActive(i == (int)aState);
		}
	}

	/// <summary>
	/// Goes to the screen of aState. Leaving the garage waits until OnGarageExit's listeners call
	/// the action they get. Entering a screen tells its event: the garage OnGarageEnter, the
	/// carrier list OnCarrierModeSelected, the tracks (a mode chosen) OnModeSelected, the options
	/// (a track chosen) OnTrackSelected, the stats OnStatsOpened once they are filled.
	/// </summary>
	public void SetState(EMenuState aState)
	{
		if (aState == mMenuState)
		{
			return;
		}
		if (mMenuState == EMenuState.eGARAGE)
		{
			HideVehicleInfo();
			if (OnGarageExit != null)
			{
				OnGarageExit(() => EnterState(aState));
				return;
			}
		}
		EnterState(aState);
	}

	private void EnterState(EMenuState aState)
	{
		StatePanels[(int)mMenuState].SetActive(false);
		mMenuState = aState;
		StatePanels[(int)aState].SetActive(true);
		Action lEvent = null;
		switch (aState)
		{
			case EMenuState.eGARAGE:
				lEvent = OnGarageEnter;
				break;
			case EMenuState.eCARRIER:
				lEvent = OnCarrierModeSelected;
				break;
			case EMenuState.eTRACK:
				lEvent = OnModeSelected;
				break;
			case EMenuState.eOPTIONS:
				lEvent = OnTrackSelected;
				break;
			case EMenuState.eSTATS:
				StatsMenu.Initialize();
				lEvent = OnStatsOpened;
				break;
		}
		if (lEvent != null)
		{
			lEvent();
		}
	}

	/// <summary>
	/// The daily bonus button's tween plays while enabled and rests at its start otherwise.
	/// </summary>
	public void SetDailyBonusAnimationEnabled(bool aEnabled)
	{
		if (aEnabled)
		{
			DailyBonusAnimation.PlayForward();
		}
		else
		{
			DailyBonusAnimation.ResetToBeginning();
			DailyBonusAnimation.enabled = false;
		}
	}

	public void SetNextPrevChangeVehicleButtonsState(bool aPrevEnabled, bool aNextEnabled)
	{
		PrevVehicleButton.isEnabled = aPrevEnabled;
		NextVehicleButton.isEnabled = aNextEnabled;
	}

	public void SetStarterKitEnabled(bool aEnabled)
	{
		StarterKitButton.SetActive(aEnabled);
		if (OnStarterKitShowHide != null)
		{
			OnStarterKitShowHide(aEnabled);
		}
	}

	/// <summary>
	/// The multiplayer button: shows the search and asks for an opponent of the chosen type.
	/// </summary>
	public void OnMultiplayerButtonClicked()
	{
		SetMultiplayerSearching(DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Waiting(), true);
		if (OnSearchMultiplayerGameEvent != null)
		{
			OnSearchMultiplayerGameEvent(mMultiplayerType);
		}
	}

	public void CancelMultiplayerGame()
	{
		MultiplayerSearchPanel.SetActive(false);
		if (OnCancelMultiplayerSearchEvent != null)
		{
			OnCancelMultiplayerSearchEvent();
		}
	}

	public void SetMultiplayerSearching(string aText, bool aSearching)
	{
		MultiplayerSearchLabel.text = aText;
		MultiplayerSearchPanel.SetActive(aSearching);
	}

	/// <summary>
	/// Loads the race scene named by GameScenario.Level. OnLoadGameEvent's listeners get the
	/// loading screen's progress action (progress from 0 to 1), which the load reports to as well.
	/// </summary>
	public void LoadGame()
	{
		Action<float> lProgress = LoadingScene.LoadingAction;
		if (OnLoadGameEvent != null)
		{
			OnLoadGameEvent(lProgress);
		}
		StartCoroutine(_LoadGame(lProgress));
	}

	private IEnumerator _LoadGame(Action<float> aProgress)
	{
		AsyncOperation lLoad = SceneManager.LoadSceneAsync(DRAVATROSingletone<GameScenario>.Instance.Level);
		while (!lLoad.isDone)
		{
			aProgress(lLoad.progress);
			yield return null;
		}
	}

	public void CloseSettingsThenGoHome()
	{
		SettingsPanel.SetActive(false);
		SetState(EMenuState.eHOME);
	}
}
