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
			return lIndex == 0 || lIndex == 1 || lIndex == 8;
		}

		/// <summary>
		/// Turns the player's statistics into driver points.
		/// </summary>
		public static class DrivePoint
		{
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
				return new DriverPointComponents();
			}
		}
	}
}
