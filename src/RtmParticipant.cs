/// <summary>
/// A player in a real-time multiplayer room, as the game services report it.
/// </summary>
public class RtmParticipant
{
}
