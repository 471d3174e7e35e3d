using UnityEngine;

/// <summary>
/// A player in a real-time multiplayer room, as the game services report it.
/// </summary>
public class RtmParticipant
{
	public string ParticipantId;
	public string DisplayName;
	/// <summary>
	/// Null while the services have no picture of the player.
	/// </summary>
	public Texture2D Avatar;

	public RtmParticipant(string aParticipantId, string aDisplayName)
	{
		ParticipantId = aParticipantId;
		DisplayName = aDisplayName;
	}
}
