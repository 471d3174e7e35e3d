/*
 * Fills a statistics screen from the PlayerData singleton in one pass of Initialize, and the
 * labels show nothing until it runs. Raw game stats go to the Stats value labels, with distance
 * and speeds divided by 1.6 when Units is 1 and durations turned into hour-style text. A subset of
 * those texts is then copied into the Point value labels. The unscaled stats plus the carrier
 * index go to DrivePoint.CalculateDriverPoint, whose components and total fill the Point labels.
 */
using UnityEngine;

public class StatsMenuManager : MonoBehaviour 
{
	#region variables
	public UILabel PlayerNameLabel;
	
	/// <summary>
	/// These echo each stat's text beside its points row; they are filled by copying the Stats
	/// labels' text, not by reading PlayerData again.
	/// </summary>
	public UILabel PointTotalDistanceValueLabel;
	public UILabel PointTotalOvertakesValueLabel;
	public UILabel PointTotalComboValueLabel;
	public UILabel PointReverseDirTimeValueLabel;
	public UILabel PointCarrierLevelValueLabel;
	public UILabel PointMultiplayerRaceWinValueLabel;
	public UILabel PointMoneyEarnedValueLabel;
	public UILabel PointCoinEarnedValueLabel;
	
	/// <summary>
	/// These show the points each stat earns, taken from the DriverPointComponents result;
	/// CoinEarnedSpendLabel holds the gold points and PointTotalPointLabel the total.
	/// </summary>
	public UILabel PointTotalDistanceLabel;
	public UILabel PointTotalOvertakesLabel;
	public UILabel PointTotalComboLabel;
	public UILabel PointReverseDirTimeLabel;
	public UILabel PointCarrierLevelLabel;
	public UILabel PointMultiplayerRaceWinLabel;
	public UILabel PointMoneyEarnedLabel;
	public UILabel CoinEarnedSpendLabel;
	public UILabel PointTotalPointLabel;
	
	public UILabel StatsTotalDistanceValueLabel;
	public UILabel StatsTotalOvertakesValueLabel;
	public UILabel StatsTotalComboValueLabel;
	public UILabel StatsReverseDirTimeValueLabel;
	public UILabel StatsHighSpeedTimeValueLabel;
	public UILabel StatsMultiplayerRaceWinValueLabel;
	public UILabel StatsMoneyEarnedValueLabel;
	public UILabel StatsMoneySpendValueLabel;
	public UILabel StatsCoinEarnedValueLabel;
	public UILabel StatsNumberOfGamesPlayedValueLabel;
	public UILabel StatsTotalRaceTimeValueLabel;
	public UILabel StatsMaxSpeedValueLabel;
	public UILabel StatsAverageSpeedValueLabel;
	public UILabel StatsNumberOfCrashesValueLabel;
	public UILabel StatsNumberOfNitroUsedValueLabel;
	#endregion
	
	
	#region public functions
	public void Initialize()
	{
		// Divisor for the distance and speed text only; e.g. a stored distance of 16 shows "10.00"
		// when Units is 1 and "16.00" for any other Units value.
		float scale = 1f;
		
		if(DRAVATROSingletone<PlayerData>.Instance.Units == 1)
			scale = 1.6f;
		
		StatsTotalDistanceValueLabel.text = (DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalDistanceTravelled/scale).ToString("0.00");
		StatsTotalOvertakesValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalOvertakesTaken.ToString();
		StatsTotalComboValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.MaxOvertakeCombo.ToString();
		// The float seconds are cast to long before formatting, so fractions are dropped, e.g.
		// 59.9 becomes 59.
		StatsReverseDirTimeValueLabel.text = DRAVATROSingletone<DRAVATROUtils>.Instance.LongSecondsToTime_Hour((long)DRAVATROSingletone<PlayerData>.Instance.GameStat.ReverseDirTime);
		StatsHighSpeedTimeValueLabel.text = DRAVATROSingletone<DRAVATROUtils>.Instance.LongSecondsToTime_Hour((long)DRAVATROSingletone<PlayerData>.Instance.GameStat.HighSpeedTime);
		StatsMultiplayerRaceWinValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.MultiplayerRaceWins.ToString();
		StatsMoneyEarnedValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.MoneyEarned.ToString();
		StatsMoneySpendValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.MoneySpend.ToString();
		StatsCoinEarnedValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.GoldEarned.ToString();
		StatsNumberOfGamesPlayedValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.NumberOfGamesPlayed.ToString();
		StatsTotalRaceTimeValueLabel.text = DRAVATROSingletone<DRAVATROUtils>.Instance.LongSecondsToTime_Hour((long)DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalRaceTime);
		StatsMaxSpeedValueLabel.text = (DRAVATROSingletone<PlayerData>.Instance.GameStat.MaxSpeed/scale).ToString("0.00");
		StatsAverageSpeedValueLabel.text = (DRAVATROSingletone<PlayerData>.Instance.GameStat.AverageSpeed/scale).ToString("0.00");
		StatsNumberOfCrashesValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.NumberOfCrashes.ToString();
		StatsNumberOfNitroUsedValueLabel.text = DRAVATROSingletone<PlayerData>.Instance.GameStat.NumberOfNitroUsed.ToString();
		
		// If no carrier matches the current stage, carrierLevel stays 0 for the points calculation
		// and PointCarrierLevelValueLabel keeps whatever text it already had.
		PlayerData.CarrierInfo info = PlayerData.CarrierInfo.GetCarrierInfoByName(DRAVATROSingletone<PlayerData>.Instance.CurrentCarrierStage);
		int carrierLevel = 0;
		if(info != null)
		{
			carrierLevel = info.Index;
			PointCarrierLevelValueLabel.text = carrierLevel.ToString();
		}
		// These copies must come after the Stats labels are set above, so they carry the same
		// scaled, formatted text, e.g. "10.00" rather than the raw distance.
		PointTotalDistanceValueLabel.text = StatsTotalDistanceValueLabel.text;
		PointTotalOvertakesValueLabel.text = StatsTotalOvertakesValueLabel.text;
		PointTotalComboValueLabel.text = StatsTotalComboValueLabel.text;
		PointReverseDirTimeValueLabel.text = StatsReverseDirTimeValueLabel.text;
		PointMultiplayerRaceWinValueLabel.text = StatsMultiplayerRaceWinValueLabel.text;
		PointMoneyEarnedValueLabel.text = StatsMoneyEarnedValueLabel.text;
		PointCoinEarnedValueLabel.text = StatsCoinEarnedValueLabel.text;
		
		
		// The calculation takes the raw, unscaled stats, so the points do not change with the
		// Units setting even though the distance text does.
		Config.GameUtils.DrivePoint.DriverPointComponents points = Config.GameUtils.DrivePoint.CalculateDriverPoint(
			DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalDistanceTravelled,
			DRAVATROSingletone<PlayerData>.Instance.GameStat.TotalOvertakesTaken,
			DRAVATROSingletone<PlayerData>.Instance.GameStat.MaxOvertakeCombo,
			DRAVATROSingletone<PlayerData>.Instance.GameStat.ReverseDirTime,
			DRAVATROSingletone<PlayerData>.Instance.MultiplayerRaceWins,
			DRAVATROSingletone<PlayerData>.Instance.GameStat.MoneyEarned,
			DRAVATROSingletone<PlayerData>.Instance.GameStat.GoldEarned,
			carrierLevel);
		PointTotalDistanceLabel.text = points.TotalDistance.ToString();
		PointTotalOvertakesLabel.text = points.TotalOvertake.ToString();
		PointTotalComboLabel.text = points.MaxCombo.ToString();
		PointReverseDirTimeLabel.text = points.ReverseDirTime.ToString();
		PointCarrierLevelLabel.text = points.CarrierLevel.ToString();
		PointMultiplayerRaceWinLabel.text = points.MultiplayerRaceWins.ToString();
		PointMoneyEarnedLabel.text = points.MoneyEarned.ToString();
		CoinEarnedSpendLabel.text = points.GoldEarned.ToString();
		PointTotalPointLabel.text = points.Total.ToString();
	}
	#endregion
};
