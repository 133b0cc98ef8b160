using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class WorldEventUnlockCondition
{
	//比赛信息
	static RacingType[] noticeItems = new RacingType[] {
		RacingType.Trainning,
		RacingType.Challenging,
		RacingType.RandomRace,
	};

	/// <summary>
	/// 玩家的等级需求
	/// </summary>
	/// <value>The sim sand trap car level.</value>
	public static int MinSimSandTrapCarLevel
	{
		get
		{
			return 17;
		}
	}
	
	public static int MinBlackoutShadowCarLevel
	{
		get
		{
			return 8;
		}
	}

	/// <summary>
	/// A player at exactly level 17 qualifies.
	/// </summary>
	public static bool IsSimSandTrapCarActive
	{
		get
		{
			return UserProfile.UserLevel >= MinSimSandTrapCarLevel;
		}
	}

	public static bool IsBlackoutShadowCarActive
	{
		get
		{
			return UserProfile.UserLevel >= MinBlackoutShadowCarLevel;
		}
	}

	/// <summary>
	/// World events unlock together with the sim sand trap car, at level 17.
	/// </summary>
	public static bool IsWorldEventActive
	{
		get
		{
			return IsSimSandTrapCarActive;
		}
	}

	public static bool IsFriendEventActive
	{
		get
		{
			// Friend events unlock as soon as the player has a friend.
			return SocialController.FriendsCount > 0;
		}
	}

	/// <summary>
	/// The random race shows once the server has given the player a random opponent.
	/// </summary>
	public static bool IsRandomRaceShow
	{
		get
		{
			return RandomRaceController.selfRandomInfo != null;
		}
	}
}
