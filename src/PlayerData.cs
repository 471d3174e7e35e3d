using UnityEngine;

/// <summary>
/// What the player owns, has set and has done: money, settings, unlocked tracks, carrier stages
/// and statistics. A new player starts with the defaults below. It is the player's save: Load at
/// the start, Save when it changes.
/// </summary>
[System.Serializable]
public class PlayerData : DRAVATROSingletone<PlayerData>, IPlayerPurchaseData
{
	/// <summary>
	/// Upgrades, tuning and paint of one vehicle, loaded into its setup and saved back from it.
	/// </summary>
	public class VehicleInfo
	{
		public int EngineUpgrade = 0;
		public int BrakeUpgrade = 0;
		public float HandlingUpgrade = 0f;
		public int GearRatios = 0;
		public int RideHeight = 0;
		public float FrontCamber = 0f;
		public float RearCamber = 0f;
		public string Plate = string.Empty;
		public Color BodyColor = new Color(1f, 1f, 1f, 1f);
		public Color RimColor = new Color(1f, 1f, 1f, 1f);
		public Vector2 BodyColorThumbPos;
		public Vector2 RimColorThumbPos;
	}

	/// <summary>
	/// Totals over all races. Distances are kilometres, speeds km/h and times seconds.
	/// </summary>
	[System.Serializable]
	public class GameStatInfo
	{
		public float TotalDistanceTravelled = 0f;
		public int TotalOvertakesTaken = 0;
		public int MaxOvertakeCombo = 0;
		public float ReverseDirTime = 0f;
		public float HighSpeedTime = 0f;
		public int MoneyEarned = 0;
		public int MoneySpend = 0;
		public int GoldEarned = 0;
		public int NumberOfGamesPlayed = 0;
		public float TotalRaceTime = 0f;
		public float MaxSpeed = 0f;
		public float AverageSpeed = 0f;
		public int NumberOfCrashes = 0;
		public int NumberOfNitroUsed = 0;
	}

	/// <summary>
	/// One stage of the carrier mode: its name, its level (Index, from 1) and its objective.
	/// </summary>
	public class CarrierInfo
	{
		public enum ECarrierInfoType
		{
			eOvertake,
			eWinTheRace,
		}

		public int Index;
		public ECarrierInfoType Type;
		private string mName;

		private static readonly CarrierInfo[] mStages = new CarrierInfo[]
		{
			new CarrierInfo("Level1", 1, ECarrierInfoType.eOvertake),
			new CarrierInfo("Level2", 2, ECarrierInfoType.eWinTheRace),
			new CarrierInfo("Level3", 3, ECarrierInfoType.eOvertake),
			new CarrierInfo("Level4", 4, ECarrierInfoType.eWinTheRace),
			new CarrierInfo("Level5", 5, ECarrierInfoType.eOvertake),
		};

		private CarrierInfo(string aName, int aIndex, ECarrierInfoType aType)
		{
			mName = aName;
			Index = aIndex;
			Type = aType;
		}

		/// <summary>
		/// The stage of that name, or null where no stage has it.
		/// </summary>
		public static CarrierInfo GetCarrierInfoByName(string aName)
		{
			return System.Array.Find(mStages, aStage => aStage.mName == aName);
		}
	}

	/// <summary>
	/// The save is this object's fields as JSON, encoded with SavePassword, under the PlayerPrefs
	/// key SaveKey.
	/// </summary>
	public const string SaveKey = "PlayerData";
	private const string SavePassword = "t4ilL1ght5";

	public int Cash = 0;
	/// <summary>
	/// Column of the localization tables, 0 to 7.
	/// </summary>
	public int Language = 0;
	/// <summary>
	/// 0 for kilometres, 1 for miles.
	/// </summary>
	public int Units = 0;
	public float MusicLevel = 1f;
	public float SoundLevel = 1f;
	public bool MusicEnabled = true;
	public bool SoundEnabled = true;
	public float ControllerSensitivity = 0.5f;
	/// <summary>
	/// A value of CameraController.ECameraMode.
	/// </summary>
	public int CameraMode = (int)CameraController.ECameraMode.TrafficRacer;
	public int MultiplayerRaceWins = 0;
	public string CurrentCarrierStage = string.Empty;
	public string SelectedCarrierStage = string.Empty;

	/// <summary>
	/// The morning highway is always open; these are the tracks and times of day bought later.
	/// </summary>
	public bool DesertTrackEnabled = false;
	public bool CityTrackEnabled = false;
	public bool HighwayEveningEnabled = false;
	public bool HighwayNightEnabled = false;
	public bool DesertEveningEnabled = false;
	public bool DesertNightEnabled = false;
	public bool CityEveningEnabled = false;
	public bool CityNightEnabled = false;

	public GameStatInfo GameStat = new GameStatInfo();

	public int Gold = 0;
	/// <summary>
	/// Product ids of the store's non-consumable items the player owns.
	/// </summary>
	public System.Collections.Generic.List<string> OwnedItems = new System.Collections.Generic.List<string>();

	/// <summary>
	/// A bought pack of the store: a cash pack adds to the cash, a gold pack to the gold.
	/// </summary>
	public void AddConsumable(string aItem, int aAmount)
	{
		if (aItem == DRAVATROPurchaseManager._25kItemProductId || aItem == DRAVATROPurchaseManager._75kItemProductId || aItem == DRAVATROPurchaseManager._250kItemProductId
			|| aItem == DRAVATROPurchaseManager._750kItemProductId || aItem == DRAVATROPurchaseManager._2000kItemProductId)
		{
			Cash += aAmount;
		}
		else if (aItem == DRAVATROPurchaseManager._25GoldProductId || aItem == DRAVATROPurchaseManager._75GoldProductId || aItem == DRAVATROPurchaseManager._250GoldProductId
			|| aItem == DRAVATROPurchaseManager._750GoldProductId || aItem == DRAVATROPurchaseManager._2000GoldProductId)
		{
			Gold += aAmount;
		}
		Save();
	}

	public void PurchaseNonConsumable(string aItem)
	{
		if (!OwnedItems.Contains(aItem))
		{
			OwnedItems.Add(aItem);
		}
		Save();
	}

	/// <summary>
	/// Reads the save over the defaults; a missing save, or one that doesn't decode to JSON,
	/// leaves them.
	/// </summary>
	public void Load()
	{
		try
		{
			JsonUtility.FromJsonOverwrite(Cryp.Decrypt(PlayerPrefs.GetString(SaveKey), SavePassword, "{}"), this);
		}
		catch (System.Exception)
		{
		}
	}

	public void Save()
	{
		PlayerPrefs.SetString(SaveKey, Cryp.Encrypt(JsonUtility.ToJson(this), SavePassword));
		PlayerPrefs.Save();
	}

	public int GetLanguageIndex()
	{
		return Language;
	}
}
