using System;
using UnityEngine;

/// <summary>
/// Runs the menu, on the menu's main object beside MenuPurchaseManager and MenuGameServices,
/// which find it through IMenuManager.
/// </summary>
public class MenuManager : MonoBehaviour, IMenuManager
{
	public enum EMenuState
	{
	}

	private EMenuState mMenuState;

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

	public EMenuState MenuState
	{
		get
		{
			return mMenuState;
		}
	}

	public void SetAuthenticatedAndInternetConnectionOK(bool aOk)
	{
	}

	public void SetLoadedVehicleInfo(string aName, bool aOwned, Action aOnHide = null)
	{
	}

	public void SetNextButtonState(bool aEnabled, Action aOverrideFunction = null)
	{
	}

	public void InitializeToggles(string aSelectedVehicle, int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, float aTrafficDens)
	{
	}

	public void SetScenarioInfo(int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, bool aWithAnimation = false, Action aOnSet = null)
	{
	}

	public void SetCarrierRaceInfo(string aMainText, string aPriceText, string aPrice, string aBonusText, string aBonus)
	{
	}

	public void SetTrackEnabled(bool aDesertEnabled, bool aCityEnabled, bool aHighwayEveningEnabled, bool aHighwayNightEnabled, bool aDesertEveningEnabled, bool aDesertNightEnabled, bool aCityEveningEnabled, bool aCityNightEnabled)
	{
	}

	public void SetTrackPrices(int aDesertPrice, int aCityPrice, int aHighwayEveningPrice, int aHighwayNightPrice, int aDesertEveningPrice, int aDesertNightPrice, int aCityEveningPrice, int aCityNightPrice)
	{
	}

	public bool IsGarageEnabled()
	{
		return false;
	}

	public void SetCash(int aCash, bool aWithEffect, bool aWithSound, float aAnimationTime = 1.0f)
	{
	}

	public void SetGold(int aGold, bool aWithEffect, bool aWithSound, float aAnimationTime = 1.0f)
	{
	}

	public void SetPlayerInfo(Texture2D aAvatar, string aPlayerName)
	{
	}

	public void SetNitroUsage(bool aEnabled)
	{
	}

	public void SetHighScores(int aOneWay, int aTwoWay, int aRandomMultiplayer, int aInviteMultiplayer)
	{
	}

	public void OnNotEnoughCashDialog(string aText, bool aInventoryLoaded, bool aIsGold = false)
	{
	}

	public void OnGarageButtonClicked()
	{
	}

	public void SetInitialState(EMenuState aState)
	{
	}

	public void SetState(EMenuState aState)
	{
	}

	public void SetDailyBonusAnimationEnabled(bool aEnabled)
	{
	}

	public void SetNextPrevChangeVehicleButtonsState(bool aPrevEnabled, bool aNextEnabled)
	{
	}

	public void SetStarterKitEnabled(bool aEnabled)
	{
	}

	public void CancelMultiplayerGame()
	{
	}

	public void SetMultiplayerSearching(string aText, bool aSearching)
	{
	}

	public void LoadGame()
	{
	}

	public void CloseSettingsThenGoHome()
	{
	}
}
