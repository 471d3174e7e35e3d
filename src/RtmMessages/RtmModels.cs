/*
 * Defines small fixed-layout message records for a multiplayer race, such as room setup, player
 * state, readiness, finish and checkpoint times, version and integer queries. Each record
 * implements Message by returning its own one-byte type number, which is kept in a MESSAGEID
 * constant.
 */
using System.Runtime.InteropServices;

namespace RtmMessages
{
	public interface Message
	{
		/// <summary>
		/// Implementers return a constant, so the number depends only on the record type, never on
		/// the instance.
		/// </summary>
		byte MessageId { get; }
	}

	public struct RoomSetup : Message
	{
		/// <summary>
		/// Type numbers must stay unique across all records here; 6 is StartInfo's, in its own file.
		/// </summary>
		public const byte MESSAGEID = 1;
        public int MultiplayerRaceWins;
        public int VehiclePerformanceIndex;
        public int DriverScore;
        public int RandomSeed;
        public byte BodyColorRed;
        public byte BodyColorGreen;
        public byte BodyColorBlue;
        public byte RimColorRed;
        public byte RimColorGreen;
        public byte RimColorBlue;
		/// <summary>
		/// ByValTStr with SizeConst 25 lays the string out as an inline 25-character buffer when
		/// marshalled, so at most 24 characters survive, with room left for the terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)] public string CarSelection;

		/// <summary>
		/// The property reads the constant and has no backing field, so it adds nothing to the
		/// struct's marshalled fields.
		/// </summary>
		public byte MessageId { get { return MESSAGEID; } }
	}

	// player position, rotation and speed info 
	public struct PlayerState : Message
	{
		public const byte MESSAGEID = 2;

		public float PositionX; //4 bytes
		public float LateralPositionY; //4 bytes
		public float PositionZ; //4 bytes

		public float LongitudalRotationX;//4 bytes
		public float SteeringRotationY;//4 bytes
		public float LateralRotationZ;//4 bytes

		public float SpeedMs; //4 bytes
		public float LateralSpeedMs; //4 bytes

		public float ReservedFloat1;
		public float ReservedFloat2;
		public float ReservedFloat3;
		public int ReservedInt1;
		public int ReservedInt2;

		// flags
		public byte _0_0_Brake_HasNitro_UseNitro_Exhaust_Horn_Explode;
		public byte ReserverdByt;

		public byte MessageId {  get { return MESSAGEID; }  }
	}

	public struct ReadyInfo : Message
	{
		public const byte MESSAGEID = 3;

		public byte Ready;

		public byte MessageId { get { return MESSAGEID; } }
	}

	public struct FinishInfo : Message
	{
		public const byte MESSAGEID = 4;

		public float Time;

		public byte MessageId { get { return MESSAGEID; } }
	}

	public struct CheckPointTimeInfo : Message
	{
		public const byte MESSAGEID = 5;

		public float Time;
		public int CheckPointNum;

		public byte MessageId { get { return MESSAGEID; } }
	}

	public struct RaceAgain : Message
	{
		/// <summary>
		/// This record has no fields, so only its type number carries meaning.
		/// </summary>
		public const byte MESSAGEID = 7;

		public byte MessageId { get { return MESSAGEID; } }
	}



	public struct VersionInfo : Message
	{
		public const byte MESSAGEID = 8;

		public int Version;

		public byte MessageId { get { return MESSAGEID; } }
	}


	public struct QueryInt : Message
	{
		public const byte MESSAGEID = 9;
		/// <summary>
		/// These are int codes, the same type as QueryId below.
		/// </summary>
		public const int GameVariant_Response = 900;
		public const int GameVariant_Query = 901; 

		public int QueryId;
		public int Data1;

		public byte MessageId { get { return MESSAGEID; } }
	}
}
