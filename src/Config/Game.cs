using UnityEngine;

namespace Config
{
	/// <summary>
	/// Settings of the game as a whole: device flags, the lanes of the road, and values handed
	/// from one scene to the next.
	/// </summary>
	public static class Game
	{
		/// <summary>
		/// Set on a device with a notch; nothing on this machine is one.
		/// </summary>
		public static bool IsIphoneX = false;
		public static bool AchievementEnabled = true;

		/// <summary>
		/// Centres of the four lanes along x, rising from left to right, 3.6 apart. Lanes 0 and 1
		/// lie at negative x, which is the oncoming side on a two-way road.
		/// </summary>
		public static readonly float[] Lines = new float[] { -5.4f, -1.8f, 1.8f, 5.4f };

		/// <summary>
		/// Height above a road piece's origin at which traffic is placed.
		/// </summary>
		public const float GroundHeight = 0f;

		/// <summary>
		/// Performance of the vehicle the player races with; never null, so readers need no check.
		/// </summary>
		public static VehiclePerformanceData PlayerVehiclePerformancedata = new VehiclePerformanceData();

		public static class Multiplayer
		{
			/// <summary>
			/// Length of a multiplayer race in metres along z.
			/// </summary>
			public const float RaceDistance = 4000f;
		}

		/// <summary>
		/// Cash prices of the tracks and of their evening and night variants; the morning highway is
		/// free. The City evening variant is charged DesertEveningPrice.
		/// </summary>
		public static class Prices
		{
			public static int DesertTrackPrice = 50000;
			public static int CityTrackPrice = 100000;
			public static int HighwayEveningPrice = 20000;
			public static int HighwayNightPrice = 30000;
			public static int DesertEveningPrice = 60000;
			public static int DesertNightPrice = 80000;
			public static int CityNightPrice = 120000;
		}

		/// <summary>
		/// Money a single-player race pays per unit of each result on the game over screen.
		/// </summary>
		public static class MoneyRates
		{
			public static int PerKilometer = 100;
			public static int PerSpeedingSecond = 5;
			public static int PerCloseOvertake = 20;
			public static int PerOppositeLineSecond = 10;
		}

		/// <summary>
		/// Results of the race just ended, read by the game over screen.
		/// </summary>
		public static class GameOverInfo
		{
			public static string GameOverType;
			public static string MissionCompleted;
			public static float DriverScore;
			public static float DriverScoreForRace;
			public static int Score;
			public static float DistanceTraveled;
			public static float SpeedingSeconds;
			public static int CloseOvertakes;
			public static float OppositeLineSeconds;
			public static int DistanceTravelledMoney;
			public static int SpeedingMoney;
			public static int CloseOvertakeMoney;
			public static int OppositeLineMoney;
			public static int MissionCompletedMoney;
			public static int TotalMoney;
			public static int TotalMoneyBonus1;
			public static int TotalMoneyBonus2;
			public static string Bonus1String;
			public static string Bonus2String;
			public static int TotalMoneyEarned;
			public static bool CashDoubler;
			public static bool isMultiplayerRace;
			public static bool MultiplayerWin;
			public static bool MultiplayerCancelled;
			public static string PlayerName;
			public static Texture2D PlayerAvatar;
			public static string PlayerVehicleName;
			public static string OpponentName;
			public static Texture2D OpponentAvatar;
			public static string OpponentVehicleName;
		}
	}
}
