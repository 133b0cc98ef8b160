using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The player's club as the server sends it (the club, its members and, for the leader, the
/// players asking to join), the club pages of the garage, and the club's requests and pushes.
/// </summary>
public static class ClubController
{
	public static event Action<FriendInfo> delegateOnMemberAdd;
	public static event Action<FriendInfo> delegateOnMemberRemove;
	public static event Action<string> delegateOnClaimUpdate;
	public static event Action<ChatMessage> delegateOnTopicMessage;

	/// <summary>
	/// The club whose weekly award is still to be collected; kept after the player leaves it.
	/// </summary>
	public static int continueGuildId;

	/// <summary>Players asking to join, as the leader's list shows them.</summary>
	public static int ApplicationCount;

	static ResponseGuildInfo sClubInfo;

	static GameObject sEntryView;
	static GameObject sCreateView;
	static GameObject sMainView;

	// A change of club drops the club pages behind it: back leads to the garage's entry page.
	static readonly List<GaragePageController.PageType> sBackToEntry = new List<GaragePageController.PageType> { GaragePageController.PageType.Entry };

	public static void Init(ResponseInit response)
	{
		SetClub(response.GuildInfo);
	}

	static void SetClub(ResponseGuildInfo info)
	{
		if (info == null || info.UserGuildData == null)
		{
			sClubInfo = null;
			ApplicationCount = 0;
			return;
		}
		if (info.UserClubMembers == null) info.UserClubMembers = new List<FriendInfo>();
		if (info.Applicants == null) info.Applicants = new List<FriendInfo>();
		sClubInfo = info;
		continueGuildId = info.UserGuildData.GuildID;
		ApplicationCount = info.Applicants.Count;
	}

	#region the club
	public static ResponseGuildInfo ClubInfo
	{
		get { return sClubInfo; }
	}

	public static bool IsJoinedClub
	{
		get { return sClubInfo != null; }
	}

	public static int MemberCount
	{
		get { return sClubInfo == null ? 0 : sClubInfo.UserClubMembers.Count; }
	}

	/// <summary>
	/// The leader is the member marked king; only the leader manages members and applicants.
	/// </summary>
	public static bool IsClubLeader
	{
		get
		{
			FriendInfo me = FindMember(UserProfile.userID);
			return me != null && me.is_king;
		}
	}

	static FriendInfo FindMember(int userID)
	{
		if (sClubInfo == null) return null;
		return sClubInfo.UserClubMembers.Find(member => member.UserID == userID);
	}

	public static void NotifyApplicationCount(int count)
	{
		ApplicationCount = count;
	}
	#endregion

	#region pages
	/// <summary>
	/// The club button of the garage: the club's page for a member, the club entry otherwise.
	/// </summary>
	public static void Load()
	{
		GaragePageController.ToPage(IsJoinedClub ? GaragePageController.PageType.ClubMain : GaragePageController.PageType.ClubEntry);
	}

	static void LoadView(string prefabName, Action<GameObject> onLoaded)
	{
		DialogManager.ShowNetworking();
		UIPrefabManager.LoadAsync(prefabName, delegate(GameObject prefab)
		{
			DialogManager.HideNetworking();
			onLoaded(UnityEngine.Object.Instantiate(prefab) as GameObject);
		});
	}

	static void UnloadView(ref GameObject view)
	{
		if (view == null) return;
		UnityEngine.Object.Destroy(view);
		view = null;
		Resources.UnloadUnusedAssets();
	}

	public static void LoadEntry()
	{
		if (sEntryView != null) return;
		LoadView("Garage/ClubEntryPanelView", view =>
		{
			sEntryView = view;
			sEntryView.GetComponent<ClubEntryPanelView>().Show();
		});
	}

	public static void UnloadEntry()
	{
		if (sEntryView != null) sEntryView.GetComponent<ClubEntryPanelView>().Hide();
		UnloadView(ref sEntryView);
	}

	public static void LoadClubCreate()
	{
		if (sCreateView != null) return;
		LoadView("Garage/ClubCreateView", view =>
		{
			sCreateView = view;
			sCreateView.GetComponent<ClubCreateView>().Show();
		});
	}

	public static void UnloadClubCreate()
	{
		if (sCreateView != null) sCreateView.GetComponent<ClubCreateView>().Hide();
		UnloadView(ref sCreateView);
	}

	/// <summary>
	/// The club's page, which also holds the editor.
	/// </summary>
	public static void LoadMain()
	{
		if (sMainView != null || !IsJoinedClub) return;
		LoadView("Garage/ClubSocialPanelView", view =>
		{
			sMainView = view;
			sMainView.GetComponent<ClubSocialPanelView>().Show();
		});
	}

	public static void UnloadMain()
	{
		if (sMainView != null) sMainView.GetComponent<ClubSocialPanelView>().Hide();
		UnloadView(ref sMainView);
	}

	public static void ShowSocialView()
	{
		if (sMainView != null) sMainView.GetComponent<ClubSocialPanelView>().ShowSocialPanels();
	}

	public static void HideSocialView()
	{
		if (sMainView != null) sMainView.GetComponent<ClubSocialPanelView>().HideSocialPanels();
	}

	public static void ShowEditor()
	{
		if (sMainView != null) sMainView.GetComponent<ClubSocialPanelView>().ShowEditorPanel();
	}

	public static void HideEditor()
	{
		if (sMainView != null) sMainView.GetComponent<ClubSocialPanelView>().HideEditorPanel();
	}

	/// <summary>
	/// Leaves the club's page; the player stays in the club.
	/// </summary>
	public static void ExitClub()
	{
		GaragePageController.Back();
	}
	#endregion

	#region requests
	public static void CreateClub(string name, int logoID)
	{
		if (string.IsNullOrEmpty(name)) return;
		if (UserProfile.Gold < EconomyData.CreateClubPrice)
		{
			NoEnoughDialog noEnough = DialogManager.LoadDialog<NoEnoughDialog>();
			noEnough.CurrencyType = PurchaseType.Gold;
			noEnough.Show();
			return;
		}
		DialogManager.ShowNetworking();
		DRNetwork.RequestCreateGuild(name, logoID, delegate(ResponseGuildInfo response)
		{
			DialogManager.HideNetworking();
			SetClub(response);
			if (!IsJoinedClub) return;
			UserProfile.Gold -= EconomyData.CreateClubPrice;
			DataAnalysis.LogCreateClub(UserProfile.IsVip);
			GaragePageController.ToPage(GaragePageController.PageType.ClubMain, true, sBackToEntry);
		});
	}

	/// <summary>
	/// Asks to join a club. An open club takes the player at once; a locked one lists the
	/// request for its leader, and the answer comes later as a push.
	/// </summary>
	public static void JoinClub(int guildID)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestJoinGuild(guildID, delegate(ResponseJoinGuild response)
		{
			DialogManager.HideNetworking();
			if (response != null && response.GuildInfo != null && response.GuildInfo.UserGuildData != null)
			{
				SetClub(response.GuildInfo);
				GaragePageController.ToPage(GaragePageController.PageType.ClubMain, true, sBackToEntry);
			}
		});
	}

	public static void AcceptApplicant(FriendInfo applicant)
	{
		Permit(applicant, true);
	}

	public static void RefuseApplicant(FriendInfo applicant)
	{
		Permit(applicant, false);
	}

	static void Permit(FriendInfo applicant, bool permit)
	{
		if (!IsClubLeader) return;
		sClubInfo.Applicants.RemoveAll(a => a.UserID == applicant.UserID);
		ApplicationCount = sClubInfo.Applicants.Count;
		DRNetwork.RequestPermitJoinGuild(sClubInfo.UserGuildData.GuildID, applicant.UserID, permit, delegate(ResponseStatus response)
		{
			if (permit) AddMember(applicant);
		});
	}

	public static void KickMember(int userID)
	{
		if (!IsClubLeader || userID == UserProfile.userID) return;
		DialogManager.ShowNetworking();
		DRNetwork.RequestQuitGuild(sClubInfo.UserGuildData.GuildID, userID, delegate(ResponseStatus response)
		{
			DialogManager.HideNetworking();
			RemoveMember(userID);
		});
	}

	public static void DeleteClub()
	{
		if (!IsClubLeader) return;
		DialogManager.ShowNetworking();
		DRNetwork.RequestDeleteGuild(sClubInfo.UserGuildData.GuildID, delegate(ResponseStatus response)
		{
			DialogManager.HideNetworking();
			LeaveClub();
		});
	}

	/// <summary>
	/// Saves the leader's edits: the notice, whether joining needs the leader's approval, the
	/// logo and the glory needed to join.
	/// </summary>
	public static void SaveEditor(Action onDone, string claim, bool isLocked, int logoID, int gloryID)
	{
		if (!IsClubLeader) return;
		RequestConfigGuild request = new RequestConfigGuild();
		request.GuildID = sClubInfo.UserGuildData.GuildID;
		request.Describe = claim;
		request.IsLocked = isLocked;
		request.IconID = logoID;
		request.GloryID = gloryID;
		DialogManager.ShowNetworking();
		DRNetwork.RequestConfigGuild(request, delegate(ResponseStatus response)
		{
			DialogManager.HideNetworking();
			sClubInfo.UserGuildData.Describe = claim;
			sClubInfo.UserGuildData.iconid = logoID;
			sClubInfo.IsLocked = isLocked;
			sClubInfo.GloryID = gloryID;
			if (delegateOnClaimUpdate != null) delegateOnClaimUpdate(claim);
			if (onDone != null) onDone();
		});
	}

	public static void SaveLogo(int logoID, Action onDone)
	{
		if (!IsClubLeader) return;
		SaveEditor(onDone, sClubInfo.UserGuildData.Describe, sClubInfo.IsLocked, logoID, sClubInfo.GloryID);
	}

	/// <summary>
	/// Sends a line to the club's chat; it is shown at once and its echo is dropped.
	/// </summary>
	public static void SendTopicMessage(string text)
	{
		if (string.IsNullOrEmpty(text) || !IsJoinedClub) return;
		IMMessage message = new IMMessage();
		message.MessageType = IMMessageType.TopicMesage;
		message.SourceID = UserProfile.userID.ToString();
		message.Message = text;
		message.RaceID = Topic;
		DRNetwork.SendIMMessage(message);
		if (delegateOnTopicMessage != null) delegateOnTopicMessage(ToChatMessage(UserProfile.userID, text));
	}

	/// <summary>The club chat's topic: the club's id.</summary>
	static string Topic
	{
		get { return sClubInfo.UserGuildData.GuildID.ToString(); }
	}
	#endregion

	#region pushes
	public static void PublishTopicMessage(IMMessage message)
	{
		int userID;
		int.TryParse(message.SourceID, out userID);
		if (!IsJoinedClub || userID == UserProfile.userID) return;
		if (delegateOnTopicMessage != null) delegateOnTopicMessage(ToChatMessage(userID, message.Message));
	}

	static ChatMessage ToChatMessage(int userID, string content)
	{
		ChatMessage chat = WorldMapController.ToChatMessage(userID, content);
		FriendInfo member = FindMember(userID);
		if (member != null && userID != UserProfile.userID)
		{
			chat.userName = member.Name;
			chat.avatarID = member.AvatarID;
			chat.avatarExt = member.Custom;
			chat.gloryLevel = member.glory_level;
		}
		return chat;
	}

	/// <summary>A new member; one already listed is not added twice.</summary>
	public static void AddMember(FriendInfo member)
	{
		if (!IsJoinedClub || member == null || FindMember(member.UserID) != null) return;
		sClubInfo.UserClubMembers.Add(member);
		if (delegateOnMemberAdd != null) delegateOnMemberAdd(member);
	}

	static void RemoveMember(int userID)
	{
		FriendInfo member = FindMember(userID);
		if (member == null) return;
		sClubInfo.UserClubMembers.Remove(member);
		if (delegateOnMemberRemove != null) delegateOnMemberRemove(member);
	}

	/// <summary>The leader hears of a player asking to join.</summary>
	public static void PublishJoinRequest(RequestJoinGuild request)
	{
		if (!IsJoinedClub || request == null || request.Applicant == null) return;
		if (sClubInfo.Applicants.Exists(a => a.UserID == request.Applicant.UserID)) return;
		sClubInfo.Applicants.Add(request.Applicant);
		ApplicationCount = sClubInfo.Applicants.Count;
		MessageController.PublishMessage(MessageController.MessageType.Club, request.Applicant.Name);
	}

	/// <summary>The leader answered the player's request to join.</summary>
	public static void PublishBePermitted(RequestPermitJoinGuild permit)
	{
		if (permit == null || !permit.Permit || IsJoinedClub) return;
		SetClub(permit.GuildInfo);
		if (IsJoinedClub)
		{
			MessageController.PublishMessage(MessageController.MessageType.Club, sClubInfo.UserGuildData.Name);
		}
	}

	/// <summary>The club was disbanded, or the player was put out of it.</summary>
	public static void PublishBeDelete(PublishDeleteGuild message)
	{
		if (message == null || !IsJoinedClub || message.GuildID != sClubInfo.UserGuildData.GuildID) return;
		LeaveClub();
	}

	static void LeaveClub()
	{
		UnloadMain();
		sClubInfo = null;
		ApplicationCount = 0;
		if (GaragePageController.CurrentPage == GaragePageController.PageType.ClubMain
			|| GaragePageController.CurrentPage == GaragePageController.PageType.ClubEditor)
		{
			GaragePageController.ToPage(GaragePageController.PageType.ClubEntry, true, sBackToEntry);
		}
	}
	#endregion
}
