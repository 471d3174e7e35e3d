using UnityEngine;

/// <summary>
/// Texts the scripts build in code rather than take from a localized element, each in the
/// player's language (PlayerData.Language).
/// </summary>
public class LocalizedStringBuilder : DRAVATROSingleManager<LocalizedStringBuilder>
{
	public string Ready()
	{
		return string.Empty;
	}

	public string Waiting()
	{
		return string.Empty;
	}

	public string Winner()
	{
		return string.Empty;
	}

	public string Loser()
	{
		return string.Empty;
	}

	public string Cancelled()
	{
		return string.Empty;
	}

	public string QuitPenalty()
	{
		return string.Empty;
	}

	public string RaceWon()
	{
		return string.Empty;
	}

	public string MissionCompleted()
	{
		return string.Empty;
	}

	public string HighScore()
	{
		return string.Empty;
	}

	public string PerformanceRatingRequierd()
	{
		return string.Empty;
	}

	public string SignIn()
	{
		return string.Empty;
	}

	public string SignOut()
	{
		return string.Empty;
	}

	public string Share()
	{
		return string.Empty;
	}

	public string TakeLookAtThis()
	{
		return string.Empty;
	}

	public string NotEnoughCash()
	{
		return string.Empty;
	}

	public string NotEnoughGold()
	{
		return string.Empty;
	}

	public string VehicleUpgradeRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		return string.Empty;
	}

	public string VehiclePurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		return string.Empty;
	}

	public string PropertyPurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		return string.Empty;
	}

	public string NitroPurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		return string.Empty;
	}
}
