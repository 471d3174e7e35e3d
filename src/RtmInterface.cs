/// <summary>
/// The game services as the game sees them: signing in and out, their leaderboard and
/// achievement screens, and the room of a two-player race.
/// </summary>
public interface RtmInterface
{
	event BoolParameterHandler OnAuthenticatedEvent;

	bool IsAuthenticated();

	void SignIn(BoolParameterHandler aCallback, bool aSilent);

	void SignOut();

	void ShowLeaderboardUI();

	void ShowAchievementsUI();

	/// <summary>
	/// Reports an achievement's progress, 100 when it is unlocked.
	/// </summary>
	void ReportAchievement(string aAchievementId, float aProgress);

	/// <summary>
	/// Raised for each message that comes from the other player of the race.
	/// </summary>
	event MessageIncomeHandler OnMessageIncomeEvent;

	/// <summary>
	/// Sends aMessage to the other player; a reliable one is sure to come, and in order.
	/// </summary>
	void SendMessageToAll(bool aReliable, RtmMessages.Message aMessage);

	/// <summary>
	/// Looks for one opponent of aVariant; OnRoomConnectedEvent tells when the room is full.
	/// </summary>
	void CreateQuickGame(int aVariant);

	void LeaveRoom();

	event BoolParameterHandler OnRoomConnectedEvent;

	event ParticipantParameterHandler OnParticipantLeftEvent;

	RtmParticipant GetSelf();

	/// <summary>
	/// The other player of the room, the last one paired.
	/// </summary>
	RtmParticipant GetOpponent();
}
