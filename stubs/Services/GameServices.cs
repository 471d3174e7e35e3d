// Stand-in for the game services (sign-in, leaderboards, achievements, real-time multiplayer):
// signing in succeeds on this machine; their screens are only written to the log. Its room holds
// the signed-in player and the one opponent the host supplies; no server is reached.
using UnityEngine;

/// <summary>
/// The game services GameLoader gives to NetworkUtils.Rtm.
/// </summary>
public class GameServices : RtmInterface
{
	private bool mAuthenticated;

	public event BoolParameterHandler OnAuthenticatedEvent;

	public bool IsAuthenticated()
	{
		return mAuthenticated;
	}

	/// <summary>
	/// Succeeds, silent or not, and also when already signed in: aCallback and the authenticated
	/// event both hear true.
	/// </summary>
	public void SignIn(BoolParameterHandler aCallback, bool aSilent)
	{
		mAuthenticated = true;
		Debug.Log("GameServices: signed in");
		if (aCallback != null)
		{
			aCallback(true);
		}
		if (OnAuthenticatedEvent != null)
		{
			OnAuthenticatedEvent(true);
		}
	}

	public void SignOut()
	{
		mAuthenticated = false;
		Debug.Log("GameServices: signed out");
	}

	public void ShowLeaderboardUI()
	{
		Debug.Log("GameServices: leaderboard screen");
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("GameServices: achievements screen");
	}

	/// <summary>
	/// Achievements reported so far, by id, with their progress; tests read them here.
	/// </summary>
	public readonly System.Collections.Generic.Dictionary<string, float> Achievements = new System.Collections.Generic.Dictionary<string, float>();

	public void ReportAchievement(string aAchievementId, float aProgress)
	{
		Achievements[aAchievementId] = aProgress;
		Debug.Log("GameServices: achievement " + aAchievementId + " " + aProgress);
	}

	public event MessageIncomeHandler OnMessageIncomeEvent;

	/// <summary>
	/// Messages sent so far, as they would go out (RtmDataManipulator's bytes, view 0); tests read
	/// them here.
	/// </summary>
	public readonly System.Collections.Generic.List<byte[]> SentMessages = new System.Collections.Generic.List<byte[]>();

	public void SendMessageToAll(bool aReliable, RtmMessages.Message aMessage)
	{
		SentMessages.Add(RtmDataManipulator.SerializeMessage(aMessage, 0));
		if (aReliable)
		{
			Debug.Log("GameServices: sent message " + aMessage.MessageId);
		}
	}

	/// <summary>
	/// Hands in the bytes of a message from aSenderId, as a test or the host plays the other
	/// player; bytes that can't be read as a message are dropped.
	/// </summary>
	public void ReceiveMessage(bool aReliable, string aSenderId, byte[] aData)
	{
		byte lViewId = 0;
		RtmMessages.Message lMessage = RtmDataManipulator.DeserializeMessage(aData, ref lViewId);
		if (lMessage != null && OnMessageIncomeEvent != null)
		{
			OnMessageIncomeEvent(aReliable, aSenderId, lMessage);
		}
	}

	public event BoolParameterHandler OnRoomConnectedEvent;

	public event ParticipantParameterHandler OnParticipantLeftEvent;

	/// <summary>
	/// The signed-in player, and the opponent that the host (the example or a test) supplies
	/// before a quick game.
	/// </summary>
	public RtmParticipant Self = new RtmParticipant("p0", "Player");
	public RtmParticipant Opponent;

	/// <summary>
	/// Pairs the player with Opponent at once; with none supplied the search goes on.
	/// </summary>
	public void CreateQuickGame(int aVariant)
	{
		Debug.Log("GameServices: quick game " + aVariant);
		if (Opponent != null && OnRoomConnectedEvent != null)
		{
			OnRoomConnectedEvent(true);
		}
	}

	public void LeaveRoom()
	{
		Debug.Log("GameServices: left the room");
	}

	public RtmParticipant GetSelf()
	{
		return Self;
	}

	public RtmParticipant GetOpponent()
	{
		return Opponent;
	}

	/// <summary>
	/// The host's opponent leaves the room.
	/// </summary>
	public void OpponentLeaves()
	{
		if (OnParticipantLeftEvent != null)
		{
			OnParticipantLeftEvent(Opponent);
		}
	}
}
