using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceChallenge;

/// <summary>
/// Challenges between players as the server pushes them: a new challenge is announced, and a
/// challenge's detail keeps its end time on the local clock until it is over.
/// </summary>
public static class ChallengeController
{
	static Dictionary<string, DateTime> sEndTimes = new Dictionary<string, DateTime>();

	/// <summary>
	/// Time left of a running challenge; zero when it is over or unknown.
	/// </summary>
	public static TimeSpan GetRestTime(string challengeID)
	{
		DateTime endTime;
		if (challengeID == null || !sEndTimes.TryGetValue(challengeID, out endTime)) return TimeSpan.Zero;
		TimeSpan rest = endTime - DateTime.Now;
		return rest > TimeSpan.Zero ? rest : TimeSpan.Zero;
	}

	public static void PublishNewChallenge(SimpleChallegeBean challenge)
	{
		if (challenge == null) return;
		string text = StringConfig.GetString("NoticeChallenge");
		TopNotificationController.PushChallenge(challenge.UserName);
		MessageController.PublishMessage(MessageController.MessageType.Challenge, text);
	}

	/// <summary>
	/// A challenge's state changed: one with time left keeps running, one without is over.
	/// </summary>
	public static void PublishChallengeResult(ChallengeDetail challenge)
	{
		if (challenge == null || challenge.Uuid == null) return;
		if (challenge.SecondRemain > 0)
		{
			sEndTimes[challenge.Uuid] = DateTime.Now + TimeSpan.FromSeconds(challenge.SecondRemain);
		}
		else
		{
			sEndTimes.Remove(challenge.Uuid);
		}
	}
}
