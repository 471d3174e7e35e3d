using System;
using UnityEngine;

/// <summary>
/// Runs a race scene: joins the race's parts, starts, pauses and ends the race, and feeds the HUD.
/// </summary>
public class GameManager : DRAVATROSingleManager<GameManager>, IGameManagerInterface
{
	public event Action<int> OnScoreMultiplied;

	public float RemainingRaceTime
	{
		get
		{
			return 0f;
		}
	}

	public float RaceTime
	{
		get
		{
			return 0f;
		}
	}

	public int RaceMode
	{
		get
		{
			return 0;
		}
	}

	public int Score
	{
		get
		{
			return 0;
		}
	}

	public int OvertakeCombo
	{
		get
		{
			return 0;
		}
	}

	public void ChangeCamera()
	{
	}

	public void StartRace()
	{
	}

	public void PauseRace(bool aPause)
	{
	}

	public void SetPausedState(bool aPaused)
	{
	}

	public void LoadMainMenu(bool aCarrierContinue = false)
	{
	}

	public void ReloadGame()
	{
	}

	public void OnGameOverWatchVideoButtonClicked()
	{
	}

	public void EndMultiplayerGame(bool aQuit, bool aCancelled, bool aWin)
	{
	}

	public void OnRaceAgainButtonClicked()
	{
	}
}
