/*
 * Unity component whose public methods serve as UI button callbacks, forwarding on-screen
 * driving-control presses and releases to the IOManager singleton and pause, game-over and share
 * clicks to the GameManager singleton, some also through the assigned UIManager. Start looks up an
 * optional menu sound component once, and PlayButtonSound uses it for click feedback on menu-style
 * buttons. Each driving control has a Pressed and a Released handler, so the UI must route both
 * events for a held button.
 */
using UnityEngine;

public class UIEventForwarder : MonoBehaviour
{
    public UIManager UIManager;
    public Transform SoundControllerObject;
    private bool mThrottleButtonPressed;
    private bool mBrakeButtonPressed;
    private bool mHandBrakeButtonPressed;
    private bool mTurnLeftButtonPressed;
    private bool mTurnRightButtonPressed;
    private bool mShiftUpButtonPressed;
    private bool mShiftDownButtonPressed;
    private bool mSelectorButtonPressed;
    private IMenuSoundInterface mSound;


    // Use this for initialization
    private void Start ()
    {
        mThrottleButtonPressed = false;
        mBrakeButtonPressed = false;
        mHandBrakeButtonPressed = false;
        mTurnLeftButtonPressed = false;
        mTurnRightButtonPressed = false;
        mShiftUpButtonPressed = false;
        mShiftDownButtonPressed = false;
        mSelectorButtonPressed = false;
        // Sound is optional: without a SoundControllerObject, mSound stays null and every later
        // button sound is skipped.
        if (SoundControllerObject != null)
            mSound = SoundControllerObject.gameObject.GetComponent<IMenuSoundInterface>();
    }

    // Update is called once per frame
    private void Update () {

    }

    private void PlayButtonSound()
    {
        // Covers both an unassigned SoundControllerObject and an object that has no
        // IMenuSoundInterface component.
        if (mSound != null)
            mSound.PlayButtonSound();
    }

    /// <summary>
    /// Pausing calls both PauseRace and SetPausedState with true and plays no click.
    /// OnPauseContinueButtonClicked resumes the race through StartRace.
    /// </summary>
    public void OnPauseButtonClicked()
    {
        DRAVATROSingleManager<GameManager>.Instance.PauseRace(true);
        DRAVATROSingleManager<GameManager>.Instance.SetPausedState(true);

    }
    /// <summary>
    /// Moves to the next camera through IOManager. It is the only in-race control that plays a
    /// click.
    /// </summary>
    public void OnChangeCameraClicked(){ 
		
        DRAVATROSingleManager<IOManager>.Instance.ChangeNextCamera();
        PlayButtonSound();

    }
    /// <summary>
    /// Driving inputs are forwarded without sound, each press matched by its release handler below,
    /// so a missing release leaves IOManager seeing the control as still pressed.
    /// </summary>
    public void OnThrottlePressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnThrottlePressed();
    }

    public void OnThrottleReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnThrottleReleased();
    }

    public void OnBrakePressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnBrakePressed();
    }

    public void OnBrakeReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnBrakeReleased();
    }

    public void OnHandBrakePressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnHandBrakePressed();
    }

    public void OnHandBrakeReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnHandBrakeReleased();
    }

    public void OnTurnLeftPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnTurnLeftPressed();
    }

    public void OnTurnLeftReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnTurnLeftReleased();
    }

    public void OnTurnRightPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnTurnRightPressed();
    }

    public void OnTurnRightReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnTurnRightReleased();
    }

    public void OnShiftUpButtonPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnShiftUpButtonPressed();
    }

    public void OnShiftUpButtonReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnShiftUpButtonReleased();
    }

    public void OnShiftDownButtonPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnShiftDownButtonPressed();
    }

    public void OnShiftDownButtonReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnShiftDownButtonReleased();
    }

    public void OnSelectorButtonPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnSelectorButtonPressed();
    }

    public void OnSelectorButtonReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnSelectorButtonReleased();
    }

    public void OnNitroButtonPressed()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnNitroButtonPressed();
    }

    public void OnNitroButtonReleased()
    {
        DRAVATROSingleManager<IOManager>.Instance.OnNitroButtonReleased();
    }

    /// <summary>
    /// Requires UIManager to be assigned in the inspector. The pause UI is dismissed through the
    /// resume callback first, and then the multiplayer game is ended.
    /// </summary>
    public void OnPauseAbandonMultiplayerButtonClicked()
    {
        PlayButtonSound();
        UIManager.OnPauseResumeButtonCliced();
        DRAVATROSingleManager<GameManager>.Instance.EndMultiplayerGame(true, true, false);
    }

    /// <summary>
    /// The pause menu and game-over main menu buttons both call LoadMainMenu with no argument.
    /// </summary>
    public void OnPauseMenuButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSingleManager<GameManager>.Instance.LoadMainMenu();
    }

    /// <summary>
    /// Restart from pause behaves the same as restart from the game-over screen.
    /// </summary>
    public void OnPauseRestartButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSingleManager<GameManager>.Instance.ReloadGame();
    }

    /// <summary>
    /// Mirrors pausing: the UI resume callback runs first, and then StartRace restarts the race.
    /// </summary>
    public void OnPauseContinueButtonClicked()
    {
        PlayButtonSound();
        UIManager.OnPauseResumeButtonCliced();
        DRAVATROSingleManager<GameManager>.Instance.StartRace();
    }

    public void OnGameOverMainMenuButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSingleManager<GameManager>.Instance.LoadMainMenu();
    }

    public void OnGameOverRestartButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSingleManager<GameManager>.Instance.ReloadGame();
    }

    /// <summary>
    /// No button sound is played here; the click is passed straight to GameManager.
    /// </summary>
    public void OnGameOverRaceAgainButtonClicked()
    {
        DRAVATROSingleManager<GameManager>.Instance.OnRaceAgainButtonClicked();
    }

    /// <summary>
    /// Like race-again, this plays no click before handing off to GameManager.
    /// </summary>
    public void OnGameOverWatchVideoButtonClicked()
    {
        DRAVATROSingleManager<GameManager>.Instance.OnGameOverWatchVideoButtonClicked();
    }

    /// <summary>
    /// Unlike the other main-menu buttons, this passes true to LoadMainMenu.
    /// </summary>
    public void OnGameOverCarrierContinueButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSingleManager<GameManager>.Instance.LoadMainMenu(true);
    }

    /// <summary>
    /// Share text comes from two LocalizedStringBuilder calls, and a fixed store page address is
    /// passed as the third argument.
    /// </summary>
    public void OnShareButtonClicked()
    {
        PlayButtonSound();
        DRAVATROSharing.Share(DRAVATROSingleManager<LocalizedStringBuilder>.Instance.Share(),
            DRAVATROSingleManager<LocalizedStringBuilder>.Instance.TakeLookAtThis(),
            "https://play.google.com/store/apps/details?id=com.sbkgames.RacingLimits");
    }
}
