/// <summary>
/// The race the player chose in the menu, read by the race scene.
/// </summary>
public class GameScenario : DRAVATROSingletone<GameScenario>
{
	public enum EModeType
	{
		eENDLESS,
		eCARRIER,
		eMULTIPLAYER,
	}

	public enum EWayType
	{
		eONE_WAY,
		eTWO_WAY,
	}

	/// <summary>
	/// Numbered from 1: type t uses the lighting slots 2(t-1) and 2(t-1)+1 of TimeOfDayManager.
	/// </summary>
	public enum ETimeOfDayType
	{
		eMORNING = 1,
		eEVENING = 2,
		eNIGHT = 3,
	}

	/// <summary>
	/// Name of the race scene: "Highway", "Desert" or "City".
	/// </summary>
	public string Level = "Highway";
	public EModeType ModeType = EModeType.eENDLESS;
	public EWayType WayType = EWayType.eONE_WAY;
	public ETimeOfDayType TimeOfDayType = ETimeOfDayType.eMORNING;
	/// <summary>
	/// Vehicles per 400 metres of road.
	/// </summary>
	public float TrafficDensity = 6f;
	/// <summary>
	/// Each side's RoomSetup of a two-player race, as the menu's room exchanged them.
	/// </summary>
	public RtmMessages.RoomSetup PlayerRoomSetup;
	public RtmMessages.RoomSetup OpponentRoomSetup;

	/// <summary>
	/// The two-player race's seed: the sum of both sides' seeds, the same number on both sides.
	/// </summary>
	public int MultiplayerSeed
	{
		get
		{
			return PlayerRoomSetup.RandomSeed + OpponentRoomSetup.RandomSeed;
		}
	}
}
