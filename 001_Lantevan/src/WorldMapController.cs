using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// The world map: the leagues the server offers, the league, tier and car the player has picked,
/// going into the picked race, and the chat of the race the player is in.
/// </summary>
public static class WorldMapController
{
	/// <summary>
	/// What the race scenes read of the player's pick.
	/// </summary>
	public class SelectInfo
	{
		public int leagueLevelId;
		public int levelIndex;
		public LeagueTierSetting selectedRaceInfo;
		public string raceName;
	}

	/// <summary>
	/// Chat lines of the current race, oldest first; only the newest MAX_COUNT are kept.
	/// </summary>
	public class ChatMessageList
	{
		public const int MAX_COUNT = 50;

		List<ChatMessage> mMessages = new List<ChatMessage>();

		public void Add(ChatMessage message)
		{
			mMessages.Add(message);
			if (mMessages.Count > MAX_COUNT)
			{
				mMessages.RemoveAt(0);
			}
		}

		public void Clear()
		{
			mMessages.Clear();
		}

		public int Count
		{
			get { return mMessages.Count; }
		}

		public void Foreach(Action<ChatMessage> action)
		{
			for (int i = 0; i < mMessages.Count; i++)
			{
				action(mMessages[i]);
			}
		}
	}

	public static event Action delegateOnLoadDone;
	public static event Action<LeagueSetting> delegateOnLeagueSelected;
	public static event Action<LeagueTierSetting> delegateOnTierSelected;
	public static event Action delegateOnEventUnSelected;
	public static event Action delegateOnClickCareerRacing;
	public static Action<ChatMessage> delegateOnMessageReceived;

	/// <summary>The tutorial turns these off to leave only its own button usable.</summary>
	public static bool isMouseEnable = true;
	public static bool isNextRaceClickEnable = true;

	/// <summary>Set by the map while it animates back into place or scales; touches wait for them.</summary>
	public static bool ResumeFinish = true;
	public static bool ScaleFinish = true;

	/// <summary>Elimination props the player took into the next round.</summary>
	public static bool toolBackup;
	public static bool toolRepair;
	/// <summary>Repair (3) and backup (4) prices by round, index 1 to 3.</summary>
	public static int[] __priceRace3 = new int[4];
	public static int[] __priceRace4 = new int[4];
	/// <summary>Races of the top players, fetched again after each join.</summary>
	public static List<string> topplayerRaceSets = new List<string>();

	/// <summary>Id of the race whose chat is kept, set when the player joins it.</summary>
	public static string RaceID;
	public static ChatMessageList WorldChatData = new ChatMessageList();

	static LeagueSetting sCurrentLeague;
	static SelectInfo sSelectInfo;
	static int sSelectedCarID = -1;

	public static void Reset()
	{
		WorldSetting.Clear();
		sCurrentLeague = null;
		sSelectInfo = null;
		sSelectedCarID = -1;
		RaceID = null;
		WorldChatData.Clear();
		topplayerRaceSets.Clear();
		toolBackup = false;
		toolRepair = false;
		isMouseEnable = true;
		isNextRaceClickEnable = true;
	}

	/// <summary>
	/// Asks the server for the leagues and replaces the map's list with the visible ones.
	/// </summary>
	public static void Load(Action onDone = null)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestRacingInfo(delegate(ResponseRacingInfo response)
		{
			DialogManager.HideNetworking();
			WorldSetting.Clear();
			if (response != null && response.RacingInfos != null)
			{
				foreach (RacingInfo info in response.RacingInfos)
				{
					if (info.Visible)
					{
						WorldSetting.AddLeague(new LeagueSetting(info));
					}
				}
			}
			if (onDone != null) onDone();
			if (delegateOnLoadDone != null) delegateOnLoadDone();
		});
	}

	#region selection
	public static LeagueSetting CurrentRS
	{
		get { return sCurrentLeague; }
	}

	public static LeagueTierSetting currentTier
	{
		get { return sCurrentLeague == null ? null : sCurrentLeague.currentTier; }
	}

	public static SelectInfo selectInfo
	{
		get { return sSelectInfo; }
	}

	/// <summary>
	/// Selects a league and one of its tiers; an unknown league changes nothing.
	/// </summary>
	public static void Select(int leagueId, int tierIndex)
	{
		LeagueSetting league = WorldSetting.GetLeague(leagueId);
		if (league == null) return;
		sCurrentLeague = league;
		league.selectedTierIndex = tierIndex;
		UpdateSelectInfo();
		if (delegateOnLeagueSelected != null) delegateOnLeagueSelected(league);
	}

	public static void SelectT(int tierIndex)
	{
		if (sCurrentLeague == null) return;
		sCurrentLeague.selectedTierIndex = tierIndex;
		UpdateSelectInfo();
		if (delegateOnTierSelected != null) delegateOnTierSelected(sCurrentLeague.currentTier);
	}

	public static void UnSelectEvent()
	{
		if (sCurrentLeague == null) return;
		sCurrentLeague = null;
		if (delegateOnEventUnSelected != null) delegateOnEventUnSelected();
	}

	/// <summary>
	/// Keeps the picked car when it may race in the new tier; otherwise picks the current car, or
	/// else the first car of the tier's collection that the league allows.
	/// </summary>
	static void UpdateSelectInfo()
	{
		LeagueTierSetting tier = sCurrentLeague.currentTier;
		sSelectInfo = new SelectInfo();
		sSelectInfo.leagueLevelId = sCurrentLeague.LeagueId;
		sSelectInfo.levelIndex = tier.tierIndex;
		sSelectInfo.selectedRaceInfo = tier;
		sSelectInfo.raceName = sCurrentLeague.title;

		List<CarProfile> cars = AllowedCars();
		if (cars.Exists(car => car.car_id == sSelectedCarID)) return;
		CarProfile current = UserProfile.CurrentCar;
		if (current != null && cars.Contains(current))
		{
			sSelectedCarID = current.car_id;
		}
		else
		{
			sSelectedCarID = cars.Count > 0 ? cars[0].car_id : -1;
		}
	}

	static List<CarProfile> AllowedCars()
	{
		List<CarProfile> allowed = new List<CarProfile>();
		if (sCurrentLeague == null) return allowed;
		foreach (CarProfile car in GarageProfile.GetCars(sCurrentLeague.selectedTierIndex))
		{
			if (sCurrentLeague.IsCarAllowed(car))
			{
				allowed.Add(car);
			}
		}
		return allowed;
	}

	public static void SelectCar(int carID)
	{
		sSelectedCarID = carID;
	}

	/// <summary>Id of the car picked for the race (CarProfile.car_id), -1 for none.</summary>
	public static int selectedCarIndex
	{
		get { return sSelectedCarID; }
	}

	public static CarProfile selectedCar
	{
		get { return GarageProfile.FindCar(sSelectedCarID); }
	}

	public static List<PickingCarPanelView.PickingCarItemSetting> GeneratePickingCarlSettingList()
	{
		List<PickingCarPanelView.PickingCarItemSetting> settings = new List<PickingCarPanelView.PickingCarItemSetting>();
		foreach (CarProfile car in AllowedCars())
		{
			PickingCarPanelView.PickingCarItemSetting setting = new PickingCarPanelView.PickingCarItemSetting();
			setting.carId = car.car_id;
			// The item's tier (from 1), level, name and brand.
			setting.tier = car.car_battle_data.collectionType + 1;
			setting.level = car.Level;
			setting.shortName = car.car_battle_data.ShortNameString;
			setting.brandName = car.car_battle_data.brandName;
			settings.Add(setting);
		}
		return settings;
	}
	#endregion

	#region the selected league's rules
	public static AwardType EconomyAwardType
	{
		get { return sCurrentLeague == null ? AwardType.Gold : sCurrentLeague.awardType; }
	}

	public static RacingLen selectedRaceLen
	{
		get { return sCurrentLeague == null ? RacingLen.ForthMile : sCurrentLeague.mile; }
	}

	public static Dictionary<int, int> awardGotTypes
	{
		get { return currentTier.m_topAwardReward; }
	}

	public static Dictionary<int, int> awardCountTypes
	{
		get { return currentTier.m_topGloryReward; }
	}

	public static LeagueSetting MapData
	{
		get { return sCurrentLeague; }
	}

	/// <summary>
	/// Nitro props only count on maps that use nitro.
	/// </summary>
	public static bool IsPropsInvalid
	{
		get { return sCurrentLeague != null && sCurrentLeague.isNitroEnable; }
	}
	#endregion

	#region racing
	/// <summary>
	/// Joins the selected tier's race with the selected car, or goes back into it when already
	/// joined; an empty tank stops it with the fuel dialog.
	/// </summary>
	public static void ToRace()
	{
		LeagueTierSetting tier = currentTier;
		if (tier == null) return;
		if (UserProfile.CheckIsFuelEnoughOrPopDialog()) return;
		if (tier.raceType == RacingType.DailyLadder)
		{
			DailyRankController.JoinDailyRank(sCurrentLeague.LeagueId, tier.raceUUID, OnRaceJoined);
		}
		else
		{
			EliminationMatchController.JoinEliminationRacing(OnRaceJoined);
		}
	}

	static void OnRaceJoined(string raceID)
	{
		if (RaceID == raceID) return;
		RaceID = raceID;
		WorldChatData.Clear();
	}

	/// <summary>
	/// The map's next-race button: tells the tutorial, then opens the career races (the tutorial
	/// holds the rest of the map, leaving this button its one way forward).
	/// </summary>
	public static void ToCareerRacing()
	{
		if (delegateOnClickCareerRacing != null) delegateOnClickCareerRacing();
		SceneController.ToScene(SceneController.Type.Training);
	}
	#endregion

	#region race chat
	/// <summary>
	/// A line from the race chat. The player's own lines are shown when sent, so their echo is
	/// dropped.
	/// </summary>
	public static void PublishChat(IMMessage message)
	{
		int userID;
		int.TryParse(message.SourceID, out userID);
		if (userID == UserProfile.userID) return;
		AddMessage(ToChatMessage(userID, message.Message));
	}

	public static void SendMyChat(string text)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(RaceID)) return;
		IMMessage message = new IMMessage();
		message.MessageType = IMMessageType.RaceMessage;
		message.SourceID = UserProfile.userID.ToString();
		message.Message = text;
		message.RaceID = RaceID;
		DRNetwork.SendIMMessage(message);
		AddMessage(ToChatMessage(UserProfile.userID, text));
	}

	static void AddMessage(ChatMessage chat)
	{
		WorldChatData.Add(chat);
		if (delegateOnMessageReceived != null) delegateOnMessageReceived(chat);
	}

	/// <summary>
	/// The sender's name and avatar come from the profile or the friend list when known.
	/// </summary>
	public static ChatMessage ToChatMessage(int userID, string content)
	{
		ChatMessage chat = new ChatMessage();
		chat.userID = userID;
		chat.content = content;
		if (userID == UserProfile.userID)
		{
			chat.userName = UserProfile.nickname;
			chat.avatarID = UserProfile.avatarID;
			chat.avatarExt = UserProfile.customAvatarVersion;
			chat.gloryLevel = UserProfile.GloryLevel;
		}
		else
		{
			Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo friend = SocialController.FindFriendByUserID(userID);
			if (friend != null)
			{
				chat.userName = friend.Name;
				chat.avatarID = friend.AvatarID;
				chat.avatarExt = friend.Custom;
				chat.gloryLevel = friend.glory_level;
			}
		}
		return chat;
	}
	#endregion
}
