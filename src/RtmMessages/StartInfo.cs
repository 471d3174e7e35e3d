namespace RtmMessages
{
	/// <summary>
	/// Tells the other side that the race starts; type number 6, the one the other records leave
	/// free. Both cars must race on the same roads and traffic from the same moment.
	/// </summary>
	public struct StartInfo : Message
	{
		public const byte MESSAGEID = 6;

		/// <summary>
		/// The seed both sides give ObviousRandomVehicleID, ObviousRandomVehiclePositions and
		/// ObviousRandomRoadSequence, so their roads and traffic come out alike.
		/// </summary>
		public int RandomSeed;
		/// <summary>
		/// Seconds left on the sender's start countdown, so the receiver's race starts with it.
		/// </summary>
		public float CountdownTime;

		public byte MessageId { get { return MESSAGEID; } }
	}
}
