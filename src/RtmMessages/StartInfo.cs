namespace RtmMessages
{
	/// <summary>
	/// Tells the other side that the race starts; type number 6, the one the other records leave
	/// free.
	/// </summary>
	public struct StartInfo : Message
	{
		public const byte MESSAGEID = 6;

		public byte MessageId { get { return MESSAGEID; } }
	}
}
