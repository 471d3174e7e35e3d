/*
 * Exposes the race's timing, mode, score and overtake combo, plus camera switching and a
 * score-multiplied event.
 */
using System;

public interface IGameManagerInterface
{
    event Action<int> OnScoreMultiplied;

    void ChangeCamera();

    float           RemainingRaceTime { get; }
    float           RaceTime { get; }
    int             RaceMode { get; }
    int             Score { get; }
    int             OvertakeCombo { get; }
}
