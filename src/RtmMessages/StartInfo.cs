namespace RtmMessages
{
	/// <summary>
	/// Type number 6, the one the other records leave free. The two-player race needs no fields
	/// here: its seed is agreed from both RoomSetups and its start from both ReadyInfos.
	/// </summary>
	public struct StartInfo : Message
	{
		public const byte MESSAGEID = 6;

		public byte MessageId { get { return MESSAGEID; } }
	}
}
