using UnityEngine;

/// <summary>
/// The race's HUD and its pause panel: holds the HUD parts GameManager feeds and hands them the
/// menu sound.
/// </summary>
public class UIManager : MonoBehaviour
{
	public UIWidget PauseMenu;
	public UIGameOverManager GameOverManager;
	public UIOvertake Overtake;
	public UIOvertakeCombo OvertakeCombo;
	public ScoreMultipliedHandler ScoreMultiplied;
	public UIBuyNitro BuyNitro;
	/// <summary>
	/// The lobby of a two-player race.
	/// </summary>
	public UIMultiplayerStartMenu MultiplayerStartMenu;
	public Transform SoundControllerObject;

	private void Start()
	{
		// As UIEventForwarder does, a missing sound object leaves the screens silent.
		if (SoundControllerObject != null)
		{
			IMenuSoundInterface lSound = SoundControllerObject.GetComponent<IMenuSoundInterface>();
			GameOverManager.SetSoundInterface(lSound);
			BuyNitro.SetSoundInterface(lSound);
		}
	}

	public void SetPauseMenuState(bool aShow)
	{
		PauseMenu.gameObject.SetActive(aShow);
	}

	/// <summary>
	/// Closes the pause menu; the caller goes on with the race or leaves it.
	/// </summary>
	public void OnPauseResumeButtonCliced()
	{
		DRAVATROSingleManager<GameManager>.Instance.SetPausedState(false);
	}
}
