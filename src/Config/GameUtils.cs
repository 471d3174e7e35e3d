/*
 * IsGarageScene reads the build index of the active scene, and DrivePoint turns the player's
 * statistics into driver points. CalculateDriverPoint multiplies each statistic by its static
 * weight, rounds each product on its own, and sums the rounded parts into Total. The weights are
 * mutable static fields, so a change to one applies to every later call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Config
{
	public static class GameUtils
	{
		/// <summary>
		/// True in the scenes that show a vehicle in the garage: build indices 0, 1 and 8, the
		/// same ones EngineSound counts.
		/// </summary>
		public static bool IsGarageScene()
		{
			int lIndex = SceneManager.GetActiveScene().buildIndex;
			// Of the scenes this program registers, Entrence and Menu at 0 and 1 count, while
			// Highway and Desert at 2 and 3 do not.
			return lIndex == 0 || lIndex == 1 || lIndex == 8;
		}

		/// <summary>
		/// Turns the player's statistics into driver points: each stat times its weight below.
		/// </summary>
		public static class DrivePoint
		{
			public static float TotalDistanceWeight = 10f;
			public static float TotalOvertakeWeight = 2f;
			public static float MaxComboWeight = 20f;
			public static float ReverseDirTimeWeight = 1f;
			public static float MultiplayerRaceWinsWeight = 100f;
			public static float MoneyEarnedWeight = 0.01f;
			public static float GoldEarnedWeight = 0.1f;
			public static float CarrierLevelWeight = 500f;

			public class DriverPointComponents
			{
				public int TotalDistance;
				public int TotalOvertake;
				public int MaxCombo;
				public int ReverseDirTime;
				public int CarrierLevel;
				public int MultiplayerRaceWins;
				public int MoneyEarned;
				public int GoldEarned;
				public int Total;
			}

			public static DriverPointComponents CalculateDriverPoint(float aTotalDistance, int aTotalOvertakes, int aMaxCombo, float aReverseDirTime, int aMultiplayerRaceWins, int aMoneyEarned, int aGoldEarned, int aCarrierLevel)
			{
				DriverPointComponents lPoints = new DriverPointComponents();
				// Take distance 12.5, 30 overtakes, combo 4, reverse time 7.4, 3 wins, 12345
				// money, 54 gold and level 2. The parts are 125, 60, 80, 7, 300, 123, 5 and 1000,
				// so Total is 1700.
				lPoints.TotalDistance = Mathf.RoundToInt(aTotalDistance * TotalDistanceWeight);
				lPoints.TotalOvertake = Mathf.RoundToInt(aTotalOvertakes * TotalOvertakeWeight);
				lPoints.MaxCombo = Mathf.RoundToInt(aMaxCombo * MaxComboWeight);
				lPoints.ReverseDirTime = Mathf.RoundToInt(aReverseDirTime * ReverseDirTimeWeight);
				lPoints.MultiplayerRaceWins = Mathf.RoundToInt(aMultiplayerRaceWins * MultiplayerRaceWinsWeight);
				lPoints.MoneyEarned = Mathf.RoundToInt(aMoneyEarned * MoneyEarnedWeight);
				lPoints.GoldEarned = Mathf.RoundToInt(aGoldEarned * GoldEarnedWeight);
				lPoints.CarrierLevel = Mathf.RoundToInt(aCarrierLevel * CarrierLevelWeight);
				lPoints.Total = lPoints.TotalDistance + lPoints.TotalOvertake + lPoints.MaxCombo + lPoints.ReverseDirTime
					+ lPoints.MultiplayerRaceWins + lPoints.MoneyEarned + lPoints.GoldEarned + lPoints.CarrierLevel;
				return lPoints;
			}
		}
	}
}
