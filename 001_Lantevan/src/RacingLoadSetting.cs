/*
 * Holds the parameters of one race: both sides' players, car profiles, tools and optional replays,
 * plus race type, length, AI setting and display flags. PlayerInfo is a record of a player that is
 * read-only from outside, built by factories from the current user profile or from challenge and
 * elimination protocol data. The caller fills RacingLoadSetting before the race scene loads.
 * Setting a replay also rebuilds that side's profile and tools from the replay's final data.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;

public class PlayerInfo
{
	int userId;
	string userName;
	int grade;
	int userLevel;
	string fuid;
	int charm;
	
	public PlayerInfo(int userId, string name, int grade, int userLevel, string fuid, int charm = 0)
	{
		this.userId = userId;
		userName = name;
		this.grade = grade;
		this.userLevel = userLevel;
		this.fuid = fuid;
		Charm = charm;
	}
	
	public int Charm 
	{ 
		get { return charm; }
		private set { charm = value; }
	}
	public string UserName {
		get { return userName; }
	}
	public int Grade {
		get { return grade; }
	}
	public int UserLevel {
		get { return userLevel; }
	}
	public int UserId 
	{
		get { return userId; }
	}
	public string FUID
	{
		get { return fuid; }
	}
	
	public static PlayerInfo FromCurrentUserProfile()
	{
		return new PlayerInfo(UserProfile.userID, 
							UserProfile.nickname, 
							UserProfile.GloryLevel, 
							UserProfile.UserLevel, 
							UserProfile.FUID,
							UserProfile.Charm);
	}
	
	public static PlayerInfo FromChallengeUser(Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeUser user)
	{
		return new PlayerInfo(user.UserId, user.Name, user.Rank, user.Level, user.Fuid, user.Charm);
	}
	
	public static PlayerInfo FromChallengeBean(Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean bean)
	{
		return new PlayerInfo(bean.UserId, bean.UserName, bean.Rank, bean.Level, bean.Fuid, bean.Charm);
	}
	
	public static PlayerInfo FromEliminationUser(Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser user)
	{
		// Elimination users carry no rank here, so grade is 0.
		return new PlayerInfo(user.PlayerID, user.UserName, 0, user.UserLevel, user.Fuid, user.Charm);
	}
}

public class RacingLoadSetting
{
	bool isTutorialRacing = false;
	RacingType racingType;
	RacingLen racingLen;
	
	AISetting aiSetting;
	
	CarProfile profile1;
	CarProfile profile2;
	
	CarReplay replay1;
	CarReplay replay2;
	
	PlayerInfo player1 ;
	PlayerInfo player2;
	
	ToolsInfo tools1 = null;
	ToolsInfo tools2 = null;
	
	/// <summary>
	/// Both flags default to on, and a caller turns them off through the properties.
	/// </summary>
	bool isShowTipLight = true;
	bool isAddNetAction = true;
	
	// Elimination props the player took into this round.
	public bool toolBackup;
	public bool toolRepair;
	// The world-map race a daily ladder race was entered from.
	public WorldMapController.SelectInfo m_nowTask;
	
	/// <summary>
	/// Length defaults to ForthMile, and a null aiSetting makes IsAIRacing false.
	/// </summary>
	public RacingLoadSetting(RacingType type, bool isTutorial = false, RacingLen len = RacingLen.ForthMile, AISetting aiSetting = null)
	{
		isTutorialRacing = isTutorial;
		racingType = type;
		racingLen = len;
		
		this.aiSetting = aiSetting;
	}
	
	public bool IsAddNetAction
	{
		get { return isAddNetAction; }
		set { isAddNetAction = value; }
	}
	
	public bool IsShowTipLight
	{
		get { return isShowTipLight; }
		set { isShowTipLight = value; }
	}
	public bool IsTutorialRacing
	{
		get { return isTutorialRacing; }
		set { isTutorialRacing = value; }
	}
	public CarReplay Replay1
	{
		get { return replay1; }
		// A non-null replay overwrites profile1 and tools1 with values built from its finalData,
		// so set Profile1 or Tools1 after Replay1 to override them; null clears only the replay
		// and keeps them.
		set 
		{ 
			replay1 = value; 
			if (value != null)
			{
				profile1 = new CarProfile(value.finalData, true);
				tools1 = new ToolsInfo(value.finalData);
			}
		}
	}
	
	public CarReplay Replay2
	{
		get { return replay2; }
		set 
		{ 
			// Same rule as Replay1, for the second side's profile2 and tools2.
			replay2 = value; 
			if (value != null)
			{
				profile2 = new CarProfile(value.finalData, true);
				tools2 = new ToolsInfo(value.finalData);
			}
		}
	}
	
	public ToolsInfo Tools1
	{
		get { return tools1; }
		set { tools1 = value; }
	}
	
	public ToolsInfo Tools2
	{
		get { return tools2; }
		set { tools2 = value; }
	}
	
	public CarProfile Profile1
	{
		get { return profile1; }
		set { profile1 = value; }
	}
	
	public CarProfile Profile2
	{
		get { return profile2; }
		set { profile2 = value; }
	}
	
	public PlayerInfo Player1
	{
		get { return player1; }
		set { player1 = value; }
	}
	
	public PlayerInfo Player2
	{
		get { return player2; }
		set { player2 = value; }
	}
	
	public RacingType RaceType
	{
		get { return racingType; }
	}
	public RacingLen RaceLen
	{
		get { return racingLen; }
	}
	public float RaceDistance
	{
		get 
		{ 
			// ForthMile gives 402.25; any other RacingLen gives double, 804.5.
			if (racingLen == RacingLen.ForthMile) return 402.25f; 
			else return 402.25f * 2;
		}
	}
	
	public bool IsAIRacing
	{
		get { return aiSetting != null; }
	}
	public AISetting AIRacingSetting
	{
		get { return aiSetting; }
	}
}
