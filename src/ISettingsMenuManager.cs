/*
 * Pushes stored settings into a settings menu through Initialize and reports user changes back
 * through one event per setting. Float events cover levels and sensitivity, int events cover
 * language, controller and units, and the parameterless events cover the toggles.
 */
using System;

public interface ISettingsMenuManager
{
    event Action<float>     OnMusicLevelChangedEvent;
    event Action<float>     OnSoundEffectLevelChangedEvent;
    event Action            OnAutomaticGearEnabledEvent;
    event Action<int>       OnLanguageChangedEvent;
    event Action            OnAutomaticThrottleEnabledEvent;
    event Action<float>     OnSetsitivityChangedEvent;
    event Action<int>       OnControllerChangedEvent;
    event Action<int>       OnUnitsChangedEvent;
    event Action            OnShowBloodEvent;
    event Action            OnShowFPSCounterEvent;
    event Action            OnLeftSideTrafficEvent;
    event Action            OnMirrorsEnabledEvent;
    event Action            OnFloatingDahsboardEnabledEvent;

    /// <summary>
    /// Arguments are positional. The seven trailing bools in particular can be swapped without any
    /// compile error.
    /// </summary>
    void                    Initialize(float musicLevel, float soundEffectLevel,
                                               float sensitivity, int language,
                                               bool automaticGear, bool automaticThrottle, int controllerMode, int units, bool showBlood, bool showFPS, bool leftSideTraffic,
                                               bool mirrorsEnabled, bool floatingDashboard);

    /// <summary>
    /// Refreshes the controller-mode popup from a mode index and the throttle flag.
    /// </summary>
    void                    UpdateCotrollerModePopUp(int controllerMode, bool automaticThrottle);
}
