/// <summary>
/// The game services as the game sees them: signing in and out, and their leaderboard and
/// achievement screens.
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
}
