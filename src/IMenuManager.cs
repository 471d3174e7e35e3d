/*
 * Defines the menu's contract in two directions. Events flow from the menu to game code: loading,
 * garage entry and exit, camera toggling, time of day, mode, track, stats, popups and multiplayer
 * search. Setters flow the other way and push state into the menu: vehicle, scenario, track
 * availability and prices, cash, gold, player info and high scores. Some events also carry a
 * callback parameter that the subscriber receives with the notification.
 */
using System;
using UnityEngine;

public interface IMenuManager
{
    /// <summary>
    /// Subscribers receive an Action&lt;float&gt; from whoever raises this event and can report
    /// float values back through it.
    /// </summary>
    event Action<Action<float>> OnLoadGameEvent;

    event Action OnGarageEnter;
    /// <summary>
    /// Garage exit passes subscribers an Action they can invoke in response.
    /// </summary>
    event Action<Action> OnGarageExit;

    event Action OnDisableMainCamera;
    event Action OnEnableMainCamera;
    event Action<int> OnTimeOfDayChanged;

    event Action OnCarrierModeSelected;
    event Action OnModeSelected;
    event Action OnTrackSelected;
    event Action OnStatsOpened;
    event Action<bool> OnDailyBonusShowHide;
    event Action<bool> OnStarterKitShowHide;
    event Action<int> OnSearchMultiplayerGameEvent;
    event Action OnCancelMultiplayerSearchEvent;

    void        SetAuthenticatedAndInternetConnectionOK(bool ok);

    /// <summary>
    /// onHide is optional and defaults to null, so implementations must allow the call to arrive
    /// with no callback.
    /// </summary>
    void        SetLoadedVehicleInfo(string aName, bool aOwned, Action onHide = null);

    /// <summary>
    /// aOverrideFunction defaults to null when callers only toggle the button.
    /// </summary>
    void        SetNextButtonState(bool aEnabled, Action aOverrideFunction = null);

    void        InitializeToggles(string aSelectedVehicle, int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, float aTrafficDens);

    /// <summary>
    /// Takes the same scenario fields as InitializeToggles, without the vehicle and traffic
    /// density. withAnimation defaults to false and onSet to null.
    /// </summary>
    void        SetScenarioInfo(int aTimeOfDay, int aWayType, int aRaceMode, int aMultiplayerType, int aLevel, bool withAnimation = false, Action onSet = null);


    void        SetCarrierRaceInfo(string aMainText, string aPriceText, string aPrice, string aBonusText, string aBonus);

    /// <summary>
    /// Eight positional bools. Because adjacent arguments of the same type swap without any compile
    /// error, callers must keep exactly this track order.
    /// </summary>
    void        SetTrackEnabled(
                        bool aDesertEnabled,
                        bool aCityEnabled,
                        bool aHighwayEveningEnabled,
                        bool aHighwayNightEnabled,
                        bool aDesertEveningEnabled,
                        bool aDesertNightEnabled,
                        bool aCityEveningEnabled,
                        bool aCityNightEnabled
                );

    /// <summary>
    /// The prices follow the same eight-track order as SetTrackEnabled, so each price lines up with
    /// the flag in the same position there.
    /// </summary>
    void        SetTrackPrices(
                        int aDesertPrice,
                        int aCityPrice,
                        int aHighwayEveningPrice,
                        int aHighwayNightPrice,
                        int aDesertEveningPrice,
                        int aDesertNightPrice,
                        int aCityEveningPrice,
                        int aCityNightPrice                
                );


    bool        IsGarageEnabled();

    /// <summary>
    /// animationTime defaults to 1.0f. SetGold below uses the same parameter shape.
    /// </summary>
    void        SetCash(int aCash, bool withEffect, bool withSound, float animationTime = 1.0f);

    void        SetGold(int aGold, bool withEffect, bool withSound, float animationTime = 1.0f);

    void        SetPlayerInfo(Texture2D aAvatar, string aPlayerName);

    void        SetNitroUsage(bool aEnabled);

    void        SetHighScores(int aOneWay, int aTwoWay, int aRandomMultiplayer, int aInviteMultiplayer);

    void        OnNotEnoughCashDialog(string text, bool inventoryloaded, bool isGold = false);

    void        OnGarageButtonClicked();

    /// <summary>
    /// Both methods take MenuManager.EMenuState, a type nested in the MenuManager class, and
    /// MenuState reads the current value.
    /// </summary>
    void        SetInitialState(MenuManager.EMenuState aState);
    void        SetState(MenuManager.EMenuState aState);
    MenuManager.EMenuState MenuState { get; }

    void SetDailyBonusAnimationEnabled(bool enabled);

    void SetNextPrevChangeVehicleButtonsState(bool prevEnabled, bool nextEnabled);

    void SetStarterKitEnabled(bool enabled);

    void CancelMultiplayerGame();

    void SetMultiplayerSearching(string text, bool searching);

    void LoadGame();

    void        CloseSettingsThenGoHome();
}
